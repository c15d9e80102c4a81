using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AddClientType : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddClientType));

        string IMigrationMetadata.Id
        {
            get { return "201908171040177_AddClientType"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.ClientWorkers", "ExistingUser", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientWorkers", "WorkerType", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ProjectsInvitations", "InvitationType", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ProjectsInvitations", "EmailAddress", c => c.String());
            AddColumn("dbo.ProjectsInvitations", "IsAccepted", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ProjectsInvitations", "ExistingUser", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.ClientWorkers", "IsAgencyWorker");
            DropColumn("dbo.ProjectsInvitations", "IsAgencyOrWorkerInvite");
        }
        
        public override void Down()
        {
            AddColumn("dbo.ProjectsInvitations", "IsAgencyOrWorkerInvite", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientWorkers", "IsAgencyWorker", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.ProjectsInvitations", "ExistingUser");
            DropColumn("dbo.ProjectsInvitations", "IsAccepted");
            DropColumn("dbo.ProjectsInvitations", "EmailAddress");
            DropColumn("dbo.ProjectsInvitations", "InvitationType");
            DropColumn("dbo.ClientWorkers", "WorkerType");
            DropColumn("dbo.ClientWorkers", "ExistingUser");
        }
    }
}
