/*
 * Adds a required IsCompleteWork flag to work sessions, and Down drops it.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class uncompletework : DbMigration
    {
        public override void Up()
        {
            // Because the column is non-nullable, existing sessions get the bit default and start
            // as false.
            AddColumn("dbo.WorkSessions", "IsCompleteWork", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.WorkSessions", "IsCompleteWork");
        }
    }
}
