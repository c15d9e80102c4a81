using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class PaymentStatus : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PaymentStatus));

        string IMigrationMetadata.Id
        {
            get { return "201909241126210_PaymentStatus"; }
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
            AddColumn("dbo.Payments", "IsEnquiry", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Payments", "PaymentStatus", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Payments", "PaymentStatus");
            DropColumn("dbo.Payments", "IsEnquiry");
        }

    }
}
