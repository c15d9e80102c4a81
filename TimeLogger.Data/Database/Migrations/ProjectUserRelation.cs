/*
 * Reworks dbo.Projects so that a project belongs to an AspNetUsers row through UserId, with an
 * optional company link and new IsDeleted, IsActive and CreatedOn columns. Down undoes Up step by
 * step in reverse order.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProjectUserRelation : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on CompanyId are dropped first because both depend on the
            // column that is renamed and made nullable next.
            DropForeignKey("dbo.Projects", "CompanyId", "dbo.Companies");
            DropIndex("dbo.Projects", new[] { "CompanyId" });
            RenameColumn(table: "dbo.Projects", name: "CompanyId", newName: "Company_Id");
            AddColumn("dbo.Projects", "UserId", c => c.String(maxLength: 128));
            AddColumn("dbo.Projects", "IsDeleted", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "IsActive", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Projects", "CreatedOn", c => c.DateTime(nullable: false));
            // After the rename the company link becomes nullable, so a project can exist without a
            // company.
            AlterColumn("dbo.Projects", "Company_Id", c => c.Int());
            CreateIndex("dbo.Projects", "UserId");
            CreateIndex("dbo.Projects", "Company_Id");
            AddForeignKey("dbo.Projects", "UserId", "dbo.AspNetUsers", "Id");
            // The new company key has no cascadeDelete, so deleting a company no longer deletes
            // its projects.
            AddForeignKey("dbo.Projects", "Company_Id", "dbo.Companies", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Projects", "Company_Id", "dbo.Companies");
            DropForeignKey("dbo.Projects", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.Projects", new[] { "Company_Id" });
            DropIndex("dbo.Projects", new[] { "UserId" });
            // Making Company_Id non-null again fails if any project row holds a null company.
            AlterColumn("dbo.Projects", "Company_Id", c => c.Int(nullable: false));
            DropColumn("dbo.Projects", "CreatedOn");
            DropColumn("dbo.Projects", "IsActive");
            DropColumn("dbo.Projects", "IsDeleted");
            DropColumn("dbo.Projects", "UserId");
            RenameColumn(table: "dbo.Projects", name: "Company_Id", newName: "CompanyId");
            CreateIndex("dbo.Projects", "CompanyId");
            // Down restores cascade delete, as before Up.
            AddForeignKey("dbo.Projects", "CompanyId", "dbo.Companies", "Id", cascadeDelete: true);
        }
    }
}
