/*
 * Makes the check-out time of meetings optional in the database, and Down makes it required again.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class MeetingNullableCheckoutTime : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Meetings", "CheckOutTime", c => c.DateTime());
        }
        
        public override void Down()
        {
            // Going back needs every meeting row to hold a check-out time, since the column turns
            // non-nullable again.
            AlterColumn("dbo.Meetings", "CheckOutTime", c => c.DateTime(nullable: false));
        }
    }
}
