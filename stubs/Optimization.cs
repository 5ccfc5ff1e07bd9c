// Stand-in for System.Web.Optimization, which no package registry serves here.
// Only the members the site calls: the bundle table and its collection.
namespace System.Web.Optimization
{
    public class BundleCollection
    {
    }

    public static class BundleTable
    {
        public static readonly BundleCollection Bundles = new BundleCollection();
    }
}
