/*
 * Checks the migrations assembly as a whole. It finds every migration type, sorts their ids
 * ordinally, and compares them with the history rows inserted by the script generated from an
 * empty database. It then spot-checks a few statements in that script.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Linq;
using System.Text.RegularExpressions;
using TimeLogger.Data.Database.Migrations;
using Xunit;

namespace TimeLogger.Tests
{
    public class MigrationsTests
    {
        // The path the ef6 tool takes for "database update --script --source 0".
        private static readonly string Script =
            new MigratorScriptingDecorator(new DbMigrator(new Configuration())).ScriptUpdate("0", null);

        [Fact]
        public void UpgradeScriptAppliesEveryMigrationInOrderAndRecordsIt()
        {
            // Each id starts with a timestamp, so ordinal order is the order in which the
            // migrations apply. The test expects 27 of them.
            var ids = typeof(Configuration).Assembly.GetTypes()
                .Where(t => typeof(IMigrationMetadata).IsAssignableFrom(t))
                .Select(t => ((IMigrationMetadata)System.Activator.CreateInstance(t)).Id)
                .OrderBy(id => id, System.StringComparer.Ordinal)
                .ToList();
            Assert.Equal(27, ids.Count);
            Assert.Equal("201805231052527_AddProjectHourstoInvitation", ids.First());
            Assert.Equal("201909241126210_PaymentStatus", ids.Last());

            // Captures, in script order, each id inserted into __MigrationHistory for this
            // configuration. Equality with the sorted list shows that each migration is scripted
            // exactly once and in sequence.
            var recorded = Regex.Matches(Script,
                    @"INSERT \[dbo\]\.\[__MigrationHistory\].*\s+VALUES \(N'([^']+)', N'TimeLogger\.Data\.Database\.Migrations\.Configuration'")
                .Select(m => m.Groups[1].Value)
                .ToList();
            Assert.Equal(ids, recorded);

            Assert.Contains("ALTER TABLE [dbo].[Invitations] ADD [ProjectHours] [int] NOT NULL DEFAULT 0", Script);
            Assert.Contains("FOREIGN KEY ([TimeLogId]) REFERENCES [dbo].[TimeLogs] ([Id]) ON DELETE CASCADE", Script);
            Assert.Contains("UPDATE TimeLogs SET TrackType=1", Script);
            Assert.Contains("@objname = N'dbo.Projects.CompanyId', @newname = N'Company_Id'", Script);
            Assert.Contains("DROP TABLE [dbo].[UserMeetings]", Script);
        }
    }
}
