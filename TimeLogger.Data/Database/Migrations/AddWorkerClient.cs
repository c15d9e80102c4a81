using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class AddWorkerClient : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddWorkerClient));

        string IMigrationMetadata.Id
        {
            get { return "201908170812194_AddWorkerClient"; }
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
            AddColumn("dbo.ClientWorkers", "EmailAddress", c => c.String());
            AddColumn("dbo.ClientWorkers", "IsAccepted", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientWorkers", "CanEditTimeLog", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientWorkers", "CanAddManualTime", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ClientWorkers", "RatePerHour", c => c.Double());
            AddColumn("dbo.ClientWorkers", "MinimumHours", c => c.Double());
            AddColumn("dbo.ClientWorkers", "MaximumHours", c => c.Double());
            AddColumn("dbo.ClientWorkers", "Status", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ClientWorkers", "ProjectHours", c => c.Int(nullable: false, defaultValue: 0));
            AddColumn("dbo.ProjectsInvitations", "IsAgencyOrWorkerInvite", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ProjectsInvitations", "IsAgencyOrWorkerInvite");
            DropColumn("dbo.ClientWorkers", "ProjectHours");
            DropColumn("dbo.ClientWorkers", "Status");
            DropColumn("dbo.ClientWorkers", "MaximumHours");
            DropColumn("dbo.ClientWorkers", "MinimumHours");
            DropColumn("dbo.ClientWorkers", "RatePerHour");
            DropColumn("dbo.ClientWorkers", "CanAddManualTime");
            DropColumn("dbo.ClientWorkers", "CanEditTimeLog");
            DropColumn("dbo.ClientWorkers", "IsAccepted");
            DropColumn("dbo.ClientWorkers", "EmailAddress");
        }
    }
}
