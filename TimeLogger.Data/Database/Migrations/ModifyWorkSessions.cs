/*
 * Adds an ActiveWindow text column and a required IdleTime column to WorkSessions; Down drops
 * both.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModifyWorkSessions : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.WorkSessions", "ActiveWindow", c => c.String());
            // Precision 7 gives a SQL Server time value with fractions of a second down to 100
            // nanoseconds.
            AddColumn("dbo.WorkSessions", "IdleTime", c => c.Time(nullable: false, precision: 7));
        }
        
        public override void Down()
        {
            DropColumn("dbo.WorkSessions", "IdleTime");
            DropColumn("dbo.WorkSessions", "ActiveWindow");
        }
    }
}
