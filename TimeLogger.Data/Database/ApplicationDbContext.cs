using System.Data.Entity;
using TimeLogger.Data.Entities.Models;

namespace TimeLogger.Data.Database
{
    /// <summary>
    /// The tables that the migrations' foreign keys name; EF reads their keys from this model.
    /// </summary>
    public class ApplicationDbContext : DbContext
    {
        public ApplicationDbContext() : base("DefaultConnection")
        {
        }

        public DbSet<ApplicationUser> Users { get; set; }
        public DbSet<Project> Projects { get; set; }
        public DbSet<TimeLog> TimeLogs { get; set; }
        public DbSet<ProjectsInvitation> ProjectsInvitations { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ApplicationUser>().ToTable("AspNetUsers");
        }
    }
}
