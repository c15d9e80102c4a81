/*
 * Adds two optional columns to work sessions, a start time and a total duration, and Down drops
 * them in reverse order.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class unfinishWork : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.WorkSessions", "UnCompleteStartTime", c => c.DateTime());
            // A SQL time column with seven fractional digits only holds durations under one day.
            AddColumn("dbo.WorkSessions", "UnCompleteTotalTime", c => c.Time(precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.WorkSessions", "UnCompleteTotalTime");
            DropColumn("dbo.WorkSessions", "UnCompleteStartTime");
        }
    }
}
