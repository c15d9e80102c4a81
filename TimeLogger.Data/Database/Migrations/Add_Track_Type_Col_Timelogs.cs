/*
 * Adds a required integer TrackType column to the TimeLogs table; Down drops it, and any values
 * stored there are lost.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Add_Track_Type_Col_Timelogs : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TimeLogs", "TrackType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TimeLogs", "TrackType");
        }
    }
}
