/*
 * Replaces the per-user link on ProjectsInvitations (its UserId and IsAgencyAccepted columns) with
 * a separate ClientWorkers table that ties a user to a project and an invitation and holds
 * per-user permission flags. Up creates the new table before dropping the old columns, and Down
 * undoes each step in reverse order. Neither direction copies row data between the old columns and
 * the new table.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ClientWorker : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on UserId are removed first because SQL Server refuses to
            // drop a column that a constraint or index still uses.
            DropForeignKey("dbo.ProjectsInvitations", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.ProjectsInvitations", new[] { "UserId" });
            // Only the ProjectId key cascades on delete, so deleting an invitation or user that a
            // row still references is blocked instead.
            CreateTable(
                "dbo.ClientWorkers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WorkerId = c.String(nullable: false, maxLength: 128),
                        ProjectsInvitationId = c.Int(nullable: false),
                        ProjectId = c.Int(nullable: false),
                        CanEditProject = c.Boolean(nullable: false),
                        CanCreateTasks = c.Boolean(nullable: false),
                        EmailNotifications = c.Boolean(nullable: false),
                        IsAgencyAccepted = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Projects", t => t.ProjectId, cascadeDelete: true)
                .ForeignKey("dbo.ProjectsInvitations", t => t.ProjectsInvitationId)
                .ForeignKey("dbo.AspNetUsers", t => t.WorkerId)
                .Index(t => t.WorkerId)
                .Index(t => t.ProjectsInvitationId)
                .Index(t => t.ProjectId);
            
            DropColumn("dbo.ProjectsInvitations", "UserId");
            DropColumn("dbo.ProjectsInvitations", "IsAgencyAccepted");
        }
        
        public override void Down()
        {
            // The columns come back without their earlier values, and UserId returns nullable
            // while IsAgencyAccepted does not.
            AddColumn("dbo.ProjectsInvitations", "IsAgencyAccepted", c => c.Boolean(nullable: false));
            AddColumn("dbo.ProjectsInvitations", "UserId", c => c.String(maxLength: 128));
            // Constraints and indexes are dropped before DropTable, in the reverse of the order Up
            // created them.
            DropForeignKey("dbo.ClientWorkers", "WorkerId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ClientWorkers", "ProjectsInvitationId", "dbo.ProjectsInvitations");
            DropForeignKey("dbo.ClientWorkers", "ProjectId", "dbo.Projects");
            DropIndex("dbo.ClientWorkers", new[] { "ProjectId" });
            DropIndex("dbo.ClientWorkers", new[] { "ProjectsInvitationId" });
            DropIndex("dbo.ClientWorkers", new[] { "WorkerId" });
            DropTable("dbo.ClientWorkers");
            CreateIndex("dbo.ProjectsInvitations", "UserId");
            AddForeignKey("dbo.ProjectsInvitations", "UserId", "dbo.AspNetUsers", "Id");
        }
    }
}
