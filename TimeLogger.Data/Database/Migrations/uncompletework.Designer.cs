namespace TimeLogger.Data.Database.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class uncompletework : IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(uncompletework));
        
        string IMigrationMetadata.Id
        {
            get { return "201907071455527_uncompletework"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
