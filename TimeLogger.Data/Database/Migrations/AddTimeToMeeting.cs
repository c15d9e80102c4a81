/*
 * Entity Framework migration that turns Meetings from a project-owned record shared through the
 * UserMeetings join table into a record owned by one user. Up removes the old keys and indexes,
 * adds the user and tracking columns, links UserId to AspNetUsers, then drops the old columns and
 * table; Down rebuilds the old shape in reverse.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddTimeToMeeting : DbMigration
    {
        public override void Up()
        {
            // Keys and indexes come off first, because SQL Server will not drop a column or table
            // that a constraint or index still uses.
            DropForeignKey("dbo.Meetings", "ProjectId", "dbo.Projects");
            DropForeignKey("dbo.UserMeetings", "MeetingId", "dbo.Meetings");
            DropForeignKey("dbo.UserMeetings", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.Meetings", new[] { "ProjectId" });
            DropIndex("dbo.UserMeetings", new[] { "MeetingId" });
            DropIndex("dbo.UserMeetings", new[] { "UserId" });
            AddColumn("dbo.Meetings", "UserId", c => c.String(maxLength: 128));
            AddColumn("dbo.Meetings", "MeetingDurations", c => c.Int(nullable: false));
            AddColumn("dbo.Meetings", "CreatedOn", c => c.DateTime(nullable: false));
            AddColumn("dbo.Meetings", "IsDeleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.Meetings", "IsActive", c => c.Boolean(nullable: false));
            // The new user link gets its index and then its key, which has no cascade delete.
            CreateIndex("dbo.Meetings", "UserId");
            AddForeignKey("dbo.Meetings", "UserId", "dbo.AspNetUsers", "Id");
            // ProjectId, StartTime, EndTime and Color lose their data here, and Down re-adds them
            // without their old values.
            DropColumn("dbo.Meetings", "ProjectId");
            DropColumn("dbo.Meetings", "StartTime");
            DropColumn("dbo.Meetings", "EndTime");
            DropColumn("dbo.Meetings", "Color");
            // The join table goes last, once nothing references it, taking every attendee row with
            // it.
            DropTable("dbo.UserMeetings");
        }
        
        public override void Down()
        {
            // The join table comes back bare, and its keys and indexes are added at the end, once
            // Meetings has its ProjectId column again.
            CreateTable(
                "dbo.UserMeetings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsOrganizer = c.Boolean(nullable: false),
                        MeetingId = c.Int(nullable: false),
                        UserId = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Meetings", "Color", c => c.String());
            AddColumn("dbo.Meetings", "EndTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.Meetings", "StartTime", c => c.DateTime(nullable: false));
            AddColumn("dbo.Meetings", "ProjectId", c => c.Int(nullable: false));
            // The user key and index must go before the UserId column can be dropped.
            DropForeignKey("dbo.Meetings", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.Meetings", new[] { "UserId" });
            DropColumn("dbo.Meetings", "IsActive");
            DropColumn("dbo.Meetings", "IsDeleted");
            DropColumn("dbo.Meetings", "CreatedOn");
            DropColumn("dbo.Meetings", "MeetingDurations");
            DropColumn("dbo.Meetings", "UserId");
            CreateIndex("dbo.UserMeetings", "UserId");
            CreateIndex("dbo.UserMeetings", "MeetingId");
            CreateIndex("dbo.Meetings", "ProjectId");
            AddForeignKey("dbo.UserMeetings", "UserId", "dbo.AspNetUsers", "Id");
            // Restored keys cascade deletes from a meeting to its UserMeetings rows and from a
            // project to its meetings.
            AddForeignKey("dbo.UserMeetings", "MeetingId", "dbo.Meetings", "Id", cascadeDelete: true);
            AddForeignKey("dbo.Meetings", "ProjectId", "dbo.Projects", "Id", cascadeDelete: true);
        }
    }
}
