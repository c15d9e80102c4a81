/*
 * Sets TrackType to 1 on every existing TimeLogs row; Down is empty, so a rollback leaves those
 * values unchanged.
 */
namespace TimeLogger.Data.Database.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class Add_Default_Value_TrackType_Col_Timelogs : DbMigration
    {
        public override void Up()
        {
            Sql("UPDATE TimeLogs SET TrackType=1");
        }
        
        public override void Down()
        {
        }
    }
}
