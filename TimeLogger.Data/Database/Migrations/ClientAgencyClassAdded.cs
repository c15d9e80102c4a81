/*
 * Creates the ClientAgencies table, which links two AspNetUsers rows, one as agency and one as
 * client; Down removes it.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ClientAgencyClassAdded : DbMigration
    {
        public override void Up()
        {
            // Both ids are required strings of at most 128 characters, each has a foreign key to
            // AspNetUsers so it must name an existing user, and each is indexed for lookups from
            // either side.
            CreateTable(
                "dbo.ClientAgencies",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AgencyId = c.String(nullable: false, maxLength: 128),
                        ClientId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.AgencyId)
                .ForeignKey("dbo.AspNetUsers", t => t.ClientId)
                .Index(t => t.ClientId)
                .Index(t => t.AgencyId);
            
        }
        
        public override void Down()
        {
            // Undoes Up in reverse, constraints first, then indexes, then the table, which
            // discards every agency-client link.
            DropForeignKey("dbo.ClientAgencies", "ClientId", "dbo.AspNetUsers");
            DropForeignKey("dbo.ClientAgencies", "AgencyId", "dbo.AspNetUsers");
            DropIndex("dbo.ClientAgencies", new[] { "AgencyId" });
            DropIndex("dbo.ClientAgencies", new[] { "ClientId" });
            DropTable("dbo.ClientAgencies");
        }
    }
}
