/*
 * Sets up Entity Framework migrations for ApplicationDbContext, with automatic migrations turned
 * off.
 */
using System.Data.Entity.Migrations;

namespace TimeLogger.Data.Database.Migrations
{
    public sealed class Configuration : DbMigrationsConfiguration<ApplicationDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }
    }
}
