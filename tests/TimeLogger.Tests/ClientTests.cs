/*
 * Tests client view models and the local-file helpers: the dashboard check-in hides the window and
 * shows it again on a timer, the time totals cover only the selected project's logs, and stored
 * text survives an encrypt and decrypt round trip while hour formatting runs past a day.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Extensions;
using TimeLogger.Wpf.Client.ViewModels;
using Xunit;

namespace TimeLogger.Tests
{
    public class ClientTests
    {
        [Fact]
        public async Task DashboardCheckInHidesTheWindowAfterTwoSecondsAndShowsItFiveSecondsLater()
        {
            var model = new MainDashboardViewModel(DialogCoordinator.Instance);
            var changes = new List<(double Seconds, bool Visible)>();
            var shownAgain = new TaskCompletionSource<bool>();
            var watch = Stopwatch.StartNew();
            // Records the elapsed time and the visibility at each property change. The second
            // change completes the wait.
            model.PropertyChanged += (o, e) =>
            {
                changes.Add((watch.Elapsed.TotalSeconds, model.WindowVisible));
                if (changes.Count == 2)
                    shownAgain.TrySetResult(true);
            };

            model.CheckInCommand.Execute(null);
            Assert.True(model.WindowVisible);
            // The wait is capped at 30 seconds, so a missing second change fails the count check
            // below instead of hanging the run.
            await Task.WhenAny(shownAgain.Task, Task.Delay(30000));

            Assert.Equal(2, changes.Count);
            Assert.False(changes[0].Visible);
            // The window must be hidden between 1.9 and 6.9 seconds after the command and shown
            // again no earlier than 6.9, which is about two seconds plus five.
            Assert.InRange(changes[0].Seconds, 1.9, 6.9);
            Assert.True(changes[1].Visible);
            Assert.True(changes[1].Seconds >= 6.9);
        }

        [Fact]
        public void LogsSummaryCountsTheSelectedProjectsLogsOfThisMonthOnly()
        {
            // The constructor names MessageBox, which needs WPF; the summary needs only the logs.
            var model = (MainWindowViewModel)RuntimeHelpers.GetUninitializedObject(typeof(MainWindowViewModel));
            // Uses UTC dates, like the stored logs. Only the first log counts: it is project 1 and
            // dated today. The second is a year old and the third belongs to project 2, so each
            // total comes to one hour.
            var today = DateTime.Now.ToUniversalTime().Date;
            TimeLogger.Wpf.Client.Data.TotalLogs = new List<TimeLogViewModel>
            {
                new TimeLogViewModel { ProjectId = 1, LogDate = today, StartTime = today, StopTime = today.AddHours(1) },
                new TimeLogViewModel { ProjectId = 1, LogDate = today.AddYears(-1), StartTime = today, StopTime = today.AddMinutes(30) },
                new TimeLogViewModel { ProjectId = 2, LogDate = today, StartTime = today, StopTime = today.AddHours(2) }
            };
            model.SelectedProject = new ProjectViewModel { Id = 1 };
            model.LoadLogsData();

            Assert.Equal("Today: 01:00:00", model.TodayTime);
            Assert.Equal("This Week: 01:00:00", model.WeekTime);
            Assert.Equal("This Month: 01:00:00", model.MonthTime);
        }

        [Fact]
        public void StoredProjectsSurviveEncryptionAndLogTimeKeepsHoursPastADay()
        {
            var projects = new List<ProjectViewModel> { new ProjectViewModel { Id = 7, Title = "Site", Invitations = { new ProjectsInvitationViewModel() } } };
            var json = JsonConvert.SerializeObject(projects);
            // The title must not appear in the stored text, and decrypting must give back the
            // exact JSON.
            var stored = json.Encrypt();
            Assert.DoesNotContain("Site", stored);
            Assert.Equal(json, stored.Decrypt());

            // 25 h 30 min 5 s. TotalHours yields 25, where TimeSpan.Hours would wrap to 1.
            var ticks = ((25 * 60 + 30) * 60 + 5) * TimeSpan.TicksPerSecond;
            Assert.Equal("25:30:05", ticks.TotalLogTime());
        }
    }
}
