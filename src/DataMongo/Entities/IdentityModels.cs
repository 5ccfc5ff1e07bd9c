using DataMongo.Entities;
using Microsoft.AspNet.Identity.EntityFramework;

namespace DataMongo.Entities
{
    // You can add profile data for the user by adding more properties to your ApplicationUser class, please visit http://go.microsoft.com/fwlink/?LinkID=317594 to learn more.
    public class ApplicationUser : IdentityUser
    {
    }

    public class ApplicationDbContext : IdentityDbContext<ApplicationUser>
    {
        /// <summary>
        /// "DefaultConnection" is looked up as a connection string name in the application config.
        /// </summary>
        public ApplicationDbContext()
            : base("DefaultConnection")
        {
        }
    }
}
