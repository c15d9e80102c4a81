/*
 * Adds an IsAgencyApproved flag to AspNetUsers, which starts false for every existing user; Down
 * drops it.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Email_Added : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.AspNetUsers", "IsAgencyApproved", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.AspNetUsers", "IsAgencyApproved");
        }
    }
}
