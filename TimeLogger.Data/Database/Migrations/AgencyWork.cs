/*
 * Adds an agency flag and an agency id to AspNetUsers, and Down drops both.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AgencyWork : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AspNetUsers", "IsWorkerHasAgency", c => c.Boolean(nullable: false, defaultValue: false));
            // AgencyId is a nullable string with no length limit, foreign key or index, so
            // existing users get null.
            AddColumn("dbo.AspNetUsers", "AgencyId", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AspNetUsers", "AgencyId");
            DropColumn("dbo.AspNetUsers", "IsWorkerHasAgency");
        }
    }
}
