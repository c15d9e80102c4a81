/*
 * Changes the WorkSessions ScreenShot column from binary to a string column so screenshots are
 * kept as text; Down turns it back into binary.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ModifyWorkSessiontable : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.WorkSessions", "ScreenShot", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.WorkSessions", "ScreenShot", c => c.Binary());
        }
    }
}
