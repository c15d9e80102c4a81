/*
 * Creates the WorkSessions table, where each row belongs to one TimeLogs row through TimeLogId,
 * and Down removes the table again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddWorkSession : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key, and TimeLogId is indexed. Because of cascadeDelete, deleting
            // a TimeLogs row also deletes its work sessions.
            CreateTable(
                "dbo.WorkSessions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Screenshot = c.Binary(),
                        CreatedOn = c.DateTime(nullable: false),
                        MouseMovementPct = c.Int(nullable: false),
                        KeyboardStrokesPct = c.Int(nullable: false),
                        TimeLogId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TimeLogs", t => t.TimeLogId, cascadeDelete: true)
                .Index(t => t.TimeLogId);
            
        }
        
        public override void Down()
        {
            // Down reverses Up step by step, removing the foreign key and the index before
            // dropping the table itself.
            DropForeignKey("dbo.WorkSessions", "TimeLogId", "dbo.TimeLogs");
            DropIndex("dbo.WorkSessions", new[] { "TimeLogId" });
            DropTable("dbo.WorkSessions");
        }
    }
}
