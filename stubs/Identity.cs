// Stand-in for Microsoft.AspNet.Identity.EntityFramework, which no package registry serves here.
// Only the types DataMongo's IdentityModels derives from; nothing in the site uses them.
namespace Microsoft.AspNet.Identity.EntityFramework
{
    public class IdentityUser
    {
    }

    public class IdentityDbContext<TUser> where TUser : IdentityUser
    {
        public IdentityDbContext(string nameOrConnectionString)
        {
        }
    }
}
