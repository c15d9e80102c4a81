/*
 * Creates a Payments table with an identity Id key, linked to the ASP.NET Identity users table
 * through an indexed UserId, and Down removes the table again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentTableAdd : DbMigration
    {
        public override void Up()
        {
            // UserId is capped at 128 characters to match the users key it references; it stays
            // nullable, so a payment can exist without a user.
            CreateTable(
                "dbo.Payments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.String(maxLength: 128),
                        Amount = c.Int(nullable: false),
                        Description = c.String(),
                        ExpensesAmount = c.Int(nullable: false),
                        Rate = c.Single(nullable: false),
                        Streak = c.Int(nullable: false),
                        TransactionRefId = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AspNetUsers", t => t.UserId)
                .Index(t => t.UserId);
            
        }
        
        public override void Down()
        {
            // Down runs the steps of Up in reverse: first the constraint, then the UserId index,
            // then the table.
            DropForeignKey("dbo.Payments", "UserId", "dbo.AspNetUsers");
            DropIndex("dbo.Payments", new[] { "UserId" });
            DropTable("dbo.Payments");
        }
    }
}
