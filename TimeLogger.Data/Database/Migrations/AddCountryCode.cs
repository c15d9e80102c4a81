/*
 * Entity Framework migration whose Up creates the CountryCodes table keyed on an identity Id, and
 * whose Down drops it again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class AddCountryCode : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CountryCodes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ShortValue = c.String(),
                        FullValue = c.String(),
                        PhoneCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Dropping the table discards every stored country row, and a rollback does not bring
            // them back.
            DropTable("dbo.CountryCodes");
        }
    }
}
