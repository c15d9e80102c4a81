/*
 * Entity Framework migration that, on Up, replaces the Meetings duration column with required
 * check-in and check-out times, and on Down restores the duration column.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class MeetingCheckIn : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Meetings", "CheckInTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.Meetings", "CheckOutTime", c => c.DateTime(nullable: false));
            // Stored durations are discarded, and Down re-adds the column without them.
            DropColumn("dbo.Meetings", "MeetingDurations");
        }
        
        public override void Down()
        {
            AddColumn("dbo.Meetings", "MeetingDurations", c => c.Int(nullable: false));
            DropColumn("dbo.Meetings", "CheckOutTime");
            DropColumn("dbo.Meetings", "CheckInTime");
        }
    }
}
