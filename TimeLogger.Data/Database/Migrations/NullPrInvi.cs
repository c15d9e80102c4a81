/*
 * Makes ProjectsInvitationId and ProjectId on ClientWorkers nullable, so a row can exist without a
 * project or an invitation, and removes cascading delete from the ProjectId key.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class NullPrInvi : DbMigration
    {
        public override void Up()
        {
            // Keys and indexes on both columns are dropped before AlterColumn because SQL Server
            // will not alter a column an index depends on, and they are rebuilt afterwards.
            DropForeignKey("dbo.ClientWorkers", "ProjectId", "dbo.Projects");
            DropForeignKey("dbo.ClientWorkers", "ProjectsInvitationId", "dbo.ProjectsInvitations");
            DropIndex("dbo.ClientWorkers", new[] { "ProjectsInvitationId" });
            DropIndex("dbo.ClientWorkers", new[] { "ProjectId" });
            AlterColumn("dbo.ClientWorkers", "ProjectsInvitationId", c => c.Int());
            AlterColumn("dbo.ClientWorkers", "ProjectId", c => c.Int());
            CreateIndex("dbo.ClientWorkers", "ProjectsInvitationId");
            CreateIndex("dbo.ClientWorkers", "ProjectId");
            // Re-added without cascadeDelete, so deleting a referenced project is refused rather
            // than removing the row.
            AddForeignKey("dbo.ClientWorkers", "ProjectId", "dbo.Projects", "Id");
            AddForeignKey("dbo.ClientWorkers", "ProjectsInvitationId", "dbo.ProjectsInvitations", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ClientWorkers", "ProjectsInvitationId", "dbo.ProjectsInvitations");
            DropForeignKey("dbo.ClientWorkers", "ProjectId", "dbo.Projects");
            DropIndex("dbo.ClientWorkers", new[] { "ProjectId" });
            DropIndex("dbo.ClientWorkers", new[] { "ProjectsInvitationId" });
            // Changing the columns back to NOT NULL fails while any row holds a null in them.
            AlterColumn("dbo.ClientWorkers", "ProjectId", c => c.Int(nullable: false));
            AlterColumn("dbo.ClientWorkers", "ProjectsInvitationId", c => c.Int(nullable: false));
            CreateIndex("dbo.ClientWorkers", "ProjectId");
            CreateIndex("dbo.ClientWorkers", "ProjectsInvitationId");
            // Both keys come back with cascadeDelete, so deleting a project or invitation also
            // deletes its ClientWorkers rows.
            AddForeignKey("dbo.ClientWorkers", "ProjectsInvitationId", "dbo.ProjectsInvitations", "Id", cascadeDelete: true);
            AddForeignKey("dbo.ClientWorkers", "ProjectId", "dbo.Projects", "Id", cascadeDelete: true);
        }
    }
}
