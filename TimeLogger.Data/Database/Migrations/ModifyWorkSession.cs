/*
 * Adds StartTime, StopTime and ElapsedMinutes columns to WorkSessions, and Down removes them
 * again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModifyWorkSession : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.WorkSessions", "StartTime", c => c.DateTime(nullable: false));
            // StopTime is the only one of these three columns that allows null.
            AddColumn("dbo.WorkSessions", "StopTime", c => c.DateTime());
            AddColumn("dbo.WorkSessions", "ElapsedMinutes", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Down drops the columns in the reverse of the order in which Up added them.
            DropColumn("dbo.WorkSessions", "ElapsedMinutes");
            DropColumn("dbo.WorkSessions", "StopTime");
            DropColumn("dbo.WorkSessions", "StartTime");
        }
    }
}
