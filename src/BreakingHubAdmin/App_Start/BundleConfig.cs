using System.Web.Optimization;

namespace BreakingHubAdmin
{
    public class BundleConfig
    {
        // The views link no script or style bundles, so there is nothing to register yet.
        public static void RegisterBundles(BundleCollection bundles)
        {
        }
    }
}
