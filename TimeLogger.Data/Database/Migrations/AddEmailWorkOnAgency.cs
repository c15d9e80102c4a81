/*
 * Adds acceptance, soft-delete, activity and creation-time columns to the ClientAgencies table,
 * and Down removes them in reverse order.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddEmailWorkOnAgency : DbMigration
    {
        public override void Up()
        {
            // The false default lets these non-nullable flags be added to a table that already has
            // rows, so each existing link starts unaccepted, undeleted and inactive.
            AddColumn("dbo.ClientAgencies", "IsAgencyAccepted", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientAgencies", "IsDeleted", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientAgencies", "IsActive", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientAgencies", "CreatedOn", c => c.DateTime(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ClientAgencies", "CreatedOn");
            DropColumn("dbo.ClientAgencies", "IsActive");
            DropColumn("dbo.ClientAgencies", "IsDeleted");
            DropColumn("dbo.ClientAgencies", "IsAgencyAccepted");
        }
    }
}
