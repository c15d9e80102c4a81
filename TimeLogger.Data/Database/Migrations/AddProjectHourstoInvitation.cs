/*
 * Up adds a required integer ProjectHours column to the Invitations table, and Down drops it again
 * to reverse the change.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class AddProjectHourstoInvitation : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Invitations", "ProjectHours", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Invitations", "ProjectHours");
        }
    }
}
