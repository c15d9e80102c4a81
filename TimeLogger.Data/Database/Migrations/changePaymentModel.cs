/*
 * Removes the stored card table and the Payments link to it, and adds a due date and a recurring
 * flag to Payments; Down rebuilds the old schema but not its rows.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class changePaymentModel : DbMigration
    {
        public override void Up()
        {
            // Constraints and indexes go before the column and table they cover, because SQL
            // Server will not drop a column that an index or foreign key still uses.
            DropForeignKey("dbo.PaymentCardInfoes", "UserId", "dbo.AspNetUsers");
            DropForeignKey("dbo.Payments", "PaymentCardInfo_Id", "dbo.PaymentCardInfoes");
            DropIndex("dbo.Payments", new[] { "PaymentCardInfo_Id" });
            DropIndex("dbo.PaymentCardInfoes", new[] { "UserId" });
            AddColumn("dbo.Payments", "PaymentDueDate", c => c.DateTime());
            AddColumn("dbo.Payments", "IsRecurring", c => c.Boolean(nullable: false, defaultValue: false));
            DropColumn("dbo.Payments", "PaymentCardInfo_Id");
            // All card rows are lost here.
            DropTable("dbo.PaymentCardInfoes");
        }
        
        public override void Down()
        {
            // The table comes back empty with only its primary key, and each restored payment has
            // a null card id; the indexes and foreign keys are added last, once both columns
            // exist.
            CreateTable(
                "dbo.PaymentCardInfoes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CardHolderName = c.String(),
                        ExpiryDate = c.DateTime(nullable: false),
                        CVV = c.Int(nullable: false),
                        UserId = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Payments", "PaymentCardInfo_Id", c => c.Int());
            DropColumn("dbo.Payments", "IsRecurring");
            DropColumn("dbo.Payments", "PaymentDueDate");
            CreateIndex("dbo.PaymentCardInfoes", "UserId");
            CreateIndex("dbo.Payments", "PaymentCardInfo_Id");
            AddForeignKey("dbo.Payments", "PaymentCardInfo_Id", "dbo.PaymentCardInfoes", "Id");
            AddForeignKey("dbo.PaymentCardInfoes", "UserId", "dbo.AspNetUsers", "Id");
        }
    }
}
