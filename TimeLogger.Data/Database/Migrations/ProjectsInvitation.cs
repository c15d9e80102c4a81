/*
 * Creates dbo.ProjectsInvitations, where each row ties a project to two AspNetUsers rows, UserId
 * and AgencyId, and tracks the invitation with accepted, rejected and expired flags and a creation
 * time. Down removes the keys, indexes and table again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProjectsInvitation : DbMigration
    {
        public override void Up()
        {
            // Only the project key cascades, so deleting a project deletes its invitations, while
            // deleting either user does not. UserId and AgencyId are nullable strings of up to 128
            // characters.
            CreateTable(
                "dbo.ProjectsInvitations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.String(maxLength: 128),
                        ProjectId = c.Int(nullable: false),
                        AgencyId = c.String(maxLength: 128),
                        IsAccepted = c.Boolean(nullable: false),
                        IsRejected = c.Boolean(nullable: false),
                        IsExpired = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.AgencyId)
                .ForeignKey("dbo.Projects", t => t.ProjectId, cascadeDelete: true)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId)
                .Index(t => t.ProjectId)
                .Index(t => t.AgencyId);
            
        }
        
        public override void Down()
        {
            // Foreign keys and indexes are dropped before DropTable, in the reverse order of their
            // creation.
            DropForeignKey("dbo.ProjectsInvitations", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ProjectsInvitations", "ProjectId", "dbo.Projects");
            DropForeignKey("dbo.ProjectsInvitations", "AgencyId", "dbo.AspNetUsers");
            DropIndex("dbo.ProjectsInvitations", new[] { "AgencyId" });
            DropIndex("dbo.ProjectsInvitations", new[] { "ProjectId" });
            DropIndex("dbo.ProjectsInvitations", new[] { "UserId" });
            DropTable("dbo.ProjectsInvitations");
        }
    }
}
