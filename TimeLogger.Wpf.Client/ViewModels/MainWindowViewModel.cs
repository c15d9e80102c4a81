/*
 * Backs the main time-logging window: it loads the user's projects, keeps encrypted local copies
 * for offline start, pushes pending time logs to the Web API, starts new logs and sums logged time
 * for the selected project. Load runs first; when online it fetches and caches projects and then
 * calls SyncData, which needs Projects to be set already. CheckIn also calls SyncData before
 * posting a new log and then stores the server's active log and completed logs in the static Data
 * class. LoadLogsData reads those completed logs to build the month, week and today totals that
 * the window binds to.
 */
using MahApps.Metro.Controls.Dialogs;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using TimeLogger.Data;
using TimeLogger.Data.Entities.Models;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Api_Client;
using TimeLogger.Wpf.Client.Extensions;

namespace TimeLogger.Wpf.Client.ViewModels
{
    /// <summary>
    /// Exposes bindable state through PropertyChanged, and exposes commands that build a fresh
    /// Commands object on every get with CanExecute always true.
    /// </summary>
    internal class MainWindowViewModel : ValidationViewModel, INotifyPropertyChanged
    {
        private readonly WebApiClient _client;
        private readonly IDialogCoordinator _dialog;
        private bool _isProgressVisible = false;
        private List<ProjectViewModel> _projects;
        private bool _isWindowVisible;
        private ApplicationUser _userInfo;
        /// <summary>
        /// Supplies the name of the machine-wide mutex that Load uses to allow one running
        /// instance.
        /// </summary>
        private static string appGuid = "c0a76b5a-12ab-45c5-b9d9-d693faa6e7b9";
        /// <summary>
        /// Holds the single-instance mutex until the process ends; a collected mutex would be
        /// released and let a later copy start.
        /// </summary>
        private static Mutex instanceMutex;
        /// <summary>
        /// The sleep-logout flag is reset right after its message is shown, so a later window does
        /// not show the notice again.
        /// </summary>
        public MainWindowViewModel(IDialogCoordinator dialog, WebApiClient client, NLog.Logger logger)
        {
            _dialog = dialog;
            _client = client;
            _logger = logger;
            if (Data.IsCheckOutBySleep)
            {
                MessageBox.Show("You are Logout because of Sleep mode");
                Data.IsCheckOutBySleep = false;
            }
        }
        public bool IsWindowVisible
        {
            get { return _isWindowVisible; }
            set
            {
                _isWindowVisible = value;
                OnPropertyChanged(nameof(IsWindowVisible));
            }
        }
        public bool IsProgressVisible
        {
            get { return _isProgressVisible; }
            set
            {
                _isProgressVisible = value;
                OnPropertyChanged(nameof(IsProgressVisible));
            }
        }

        public List<ProjectViewModel> Projects
        {
            get => _projects;
            set
            {
                _projects = value;
                OnPropertyChanged(nameof(Projects));
            }
        }
        public ApplicationUser UserInfo
        {
            get { return _userInfo; }
            set
            {
                _userInfo = value;
                OnPropertyChanged(nameof(UserInfo));
            }
        }

        /// <summary>
        /// Each get returns a new command whose async delegate awaits Load; Load catches its own
        /// errors, so none escape to the dispatcher.
        /// </summary>
        public ICommand LoadCommand
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = async x => await Load()
                };
            }
        }
        public ICommand ClosingCommand
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = async x => await Closing()
                };
            }
        }

        public ICommand LoadMeeting
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = x => MeetingForm()
                };
            }
        }

        private ProjectViewModel _selectedProject;
        private string _weekTime;
        private string _todayTime;
        private string _monthTime;
        private NLog.Logger _logger;

        public ProjectViewModel SelectedProject
        {
            get => _selectedProject;
            set
            {
                _selectedProject = value;
                OnPropertyChanged(nameof(SelectedProject));
            }
        }

        public string MonthTime
        {
            get => _monthTime;
            set
            {
                _monthTime = value;
                OnPropertyChanged(nameof(MonthTime));
            }
        }

        public string WeekTime
        {
            get => _weekTime;
            set
            {
                _weekTime = value;
                OnPropertyChanged(nameof(WeekTime));
            }
        }

        public string TodayTime
        {
            get => _todayTime;
            set
            {
                _todayTime = value;
                OnPropertyChanged(nameof(TodayTime));
            }
        }

        /// <summary>
        /// The meeting window is shown modeless, and its Closed handler is the only thing that
        /// shows the main window again.
        /// </summary>
        private void MeetingForm()
        {
            IsWindowVisible = false;
            Window meeting = new MeetingCall();
            meeting.Closed += (o, args) => { IsWindowVisible = true; };
            meeting.Show();
        }

        /// <summary>
        /// The four AccountAccess values are cleared only after the logout post returns; if it
        /// throws, they stay set and the caught error is shown instead.
        /// </summary>
        private async Task Closing()
        {
            try
            {
                await _client.Post<string>("api/Account/Logout", "");
                AccountAccess.LoginInfo = null;
                AccountAccess.Roles = null;
                AccountAccess.TokenInfo = null;
                AccountAccess.UserInfo = null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                // FromHierarchy follows the InnerException chain, so every nested exception
                // message appears on its own line.
                await _dialog.ShowMessageAsync(this, "Projects", string.Join(Environment.NewLine, ex.FromHierarchy(e => e.InnerException).Select(e => e.Message)));
            }
        }

        public ICommand CheckInCommand
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = async x => await CheckIn(Convert.ToInt32(x))
                };
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The properties pass nameof explicitly, so CallerMemberName only fills in the name when a
        /// caller omits it.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string caller = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
        }

        /// <summary>
        /// The outer finally hides the progress ring on every path, including the early return for
        /// a second instance.
        /// </summary>
        private async Task Load()
        {
            try
            {
                try
                {
                    #region Single time duplicate project log
                    // WaitOne with a zero timeout returns at once; false means another process
                    // already owns the named mutex, so this copy shows a message and shuts down.
                    if ((instanceMutex = new Mutex(false, $@"Global\{appGuid}")).WaitOne(0, false) == false)
                    {
                        await _dialog.ShowMessageAsync(this, "Error Logging", "Timelogger is already in running condition");
                        Application.Current.Shutdown();
                        return;
                    }
                    #endregion Single time duplicate project log
                    IsProgressVisible = true;
                    var networkListManager = new NETWORKLIST.NetworkListManager();
                    var userfile = Path.Combine(Data.BaseUrl, "User", "UserInfo.txt");
                    var projectFile = Path.Combine(Data.BaseUrl, "User", "Projects.txt");
                    if (networkListManager.IsConnectedToInternet)
                    {
                        // Projects is replaced with the server list before SyncData runs, because
                        // SyncData iterates Projects to find pending log files.
                        Projects = await _client.LoadProjects(AccountAccess.UserInfo.Id, "Freelancer", "");
                        Projects.ForEach(p =>
                        {
                            // Clearing each invitation's Project link keeps the serialized file
                            // from nesting a project inside its own invitations.
                            p.Invitations.ForEach(i => i.Project = null);
                        });
                        // The cache is rewritten on every online load, so the offline branch
                        // always reads the last project list that was fetched successfully.
                        File.WriteAllText(projectFile, JsonConvert.SerializeObject(Projects).Encrypt());
                        await SyncData();
                    }
                    else if (File.Exists(userfile) && File.Exists(projectFile))
                    {
                        AccountAccess.UserInfo = JsonConvert.DeserializeObject<ApplicationUser>(File.ReadAllText(userfile).Decrypt());
                        Projects = JsonConvert.DeserializeObject<List<ProjectViewModel>>(File.ReadAllText(projectFile).Decrypt());
                    }
                    else
                    {
                        _logger.Error("Please make sure you have active internet connection");
                        await _dialog.ShowMessageAsync(this, "Projects", "Please make sure you have active internet connection.");
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                    await _dialog.ShowMessageAsync(this, "Projects", string.Join(Environment.NewLine, ex.FromHierarchy(e => e.InnerException).Select(e => e.Message)));
                }
            }
            finally
            {
                IsProgressVisible = false;
            }
        }
        /// <summary>
        /// For each project, an encrypted log file under Login holds a log that still has to be
        /// sent; a successful PUT clears the current-log state in Data and deletes the file, while
        /// a failed one records the response body. Exceptions from Put are not caught here, so they
        /// reach the catch in Load or CheckIn.
        /// </summary>
        public async Task SyncData()
        {
            // The dictionary is keyed by project, and each project is visited once, so each
            // failure adds a single entry.
            var errors = new Dictionary<ProjectViewModel, string>();

            foreach (var project in Projects)
            {
                var logFile = Path.Combine(Data.BaseUrl, "Login", $"LogInfo_{project.Id}.txt");
                if (File.Exists(logFile))
                {
                    var log = JsonConvert.DeserializeObject<TimeLogViewModel>(File.ReadAllText(logFile).Decrypt());
                    var res = await _client.Put($"api/TimeLogs/{log.Id}", log);
                    if (res.IsSuccessStatusCode)
                    {
                        Data.CurrentLog = default(TimeLogViewModel);
                        Data.CurrentProject = default(ProjectViewModel);
                        Data.IsActiveProject = false;
                        File.Delete(logFile);
                    }
                    else
                    {
                        errors.Add(project, await res.Content.ReadAsStringAsync());
                    }
                }
            }
            if (errors.Count > 0)
            {
                // With two failures, the dialog shows two blocks, each with a "Sync Error 'Title'"
                // line followed by the server's text, separated by a blank line.
                var content = errors.Select(e => "Sync Error '" + e.Key.Title + "'" + Environment.NewLine + e.Value);
                await _dialog.ShowMessageAsync(this, "Errors", string.Join(Environment.NewLine + Environment.NewLine, content));
            }
        }

        /// <summary>
        /// Totals are computed only when completed logs exist and a project is selected; otherwise
        /// the fields reset and WeekTime carries the prompt.
        /// </summary>
        public void LoadLogsData()
        {
            if (Data.TotalLogs?.Any() == true && SelectedProject != null)
            {
                var logs = Data.TotalLogs.Where(t => t.ProjectId == SelectedProject.Id);
                // UTC is used to match the UTC StartTime and LogDate that CheckIn writes.
                var dt = DateTime.Now.ToUniversalTime();
                var monthLogs = logs.Where(t => t.LogDate.Month == dt.Month && t.LogDate.Year == dt.Year);
                // A log with no StopTime gives a null span, which Sum skips; for example, spans of
                // 1 h and 30 min add up to 54,000,000,000 ticks, which TotalLogTime then formats.
                MonthTime = monthLogs.Any() ? "This Month: " + monthLogs.Sum(t => (t.StopTime - t.StartTime)?.Ticks)?.TotalLogTime() : "";

                var todayLogs = logs.Where(t => t.LogDate.Date == dt.Date);
                TodayTime = todayLogs.Any() ? "Today: " + todayLogs.Sum(t => (t.StopTime - t.StartTime)?.Ticks)?.TotalLogTime() : "";

                var weekStart = dt.GetFirstDateOfWeek();
                // The week filter has only a lower bound, so any log dated on or after the first
                // day of the week counts toward it.
                var weekLogs = logs.Where(t => t.LogDate.Date >= weekStart.Date);
                WeekTime = weekLogs.Any() ? "This Week: " + weekLogs.Sum(t => (t.StopTime - t.StartTime)?.Ticks)?.TotalLogTime() : "";

                // The week can start in the previous month, so the week total may be set while the
                // month total is empty; this message appears only when all three are empty.
                if (!weekLogs.Any() && !monthLogs.Any() && !todayLogs.Any())
                {
                    WeekTime = "No logs for the project.";
                }
            }
            else
            {
                TodayTime = "";
                MonthTime = "";
                WeekTime = "Select the project to show the logs summary.";
            }
        }
        /// <summary>
        /// The id comes from the command parameter through Convert.ToInt32, so a null parameter
        /// becomes project id 0.
        /// </summary>
        async Task CheckIn(int id)
        {
            try
            {
                IsProgressVisible = true;
                var networkListManager = new NETWORKLIST.NetworkListManager();
                if (networkListManager.IsConnectedToInternet)
                {
                    // A new log is created only when no project is active; otherwise the CheckIn
                    // window is simply opened again for the running log.
                    if (!Data.IsActiveProject)
                    {
                        var utcDate = DateTime.Now.ToUniversalTime();
                        var timeLog = new TimeLogViewModel
                        {
                            StartTime = utcDate,
                            IsActive = true,
                            LogDate = utcDate.Date,
                            ProjectId = id,
                            UserId = AccountAccess.UserInfo.Id,
                            Description = ""
                        };
                        //Start timer if no projects were running in the logs.
                        if (networkListManager.IsConnectedToInternet)
                        {
                            // Pending log files are sent before the new log is posted, so the
                            // server receives earlier logs first.
                            await SyncData();
                            var result = await _client.Post("api/TimeLogs", timeLog);
                            if (!result.IsSuccessStatusCode)
                            {
                                var errMsg = await result.Content.ReadAsStringAsync();
                                await _dialog.ShowMessageAsync(this, "Error", errMsg);
                            }
                            // Server state overrides local state: the active log and project come
                            // from the server's single IsActive log, and the other logs become
                            // TotalLogs for LoadLogsData.
                            var logs = await _client.Get<List<TimeLogViewModel>>("api/TimeLogs/AllLogs/" + AccountAccess.UserInfo.Id);
                            // If the server returns more than one active log, SingleOrDefault
                            // throws, and the catch below shows the error.
                            var activeLog = logs.SingleOrDefault(l => l.IsActive);
                            Data.IsActiveProject = activeLog != null;
                            Data.CurrentLog = activeLog;
                            Data.CurrentProject = activeLog?.Project;
                            Data.TotalLogs = logs.Where(x => !x.IsActive).ToList();
                        }
                        else
                        {
                            timeLog.Id = 0; // Temp id for offline
                            timeLog.Project = Projects.Single(p => p.Id == id);
                            Data.IsActiveProject = true;
                            Data.CurrentLog = timeLog;
                            Data.CurrentProject = Projects.Single(p => p.Id == id);
                        }

                        // The main window stays hidden until the CheckIn window's Closed handler
                        // shows it again.
                        IsWindowVisible = false;
                        Window checkin = new CheckIn();
                        checkin.Closed += (o, args) => { IsWindowVisible = true; };
                        checkin.Show();
                    }
                    else
                    {
                        IsWindowVisible = false;
                        Window checkin = new CheckIn();
                        checkin.Closed += (o, args) => { IsWindowVisible = true; };
                        checkin.Show();
                    }
                }
                else if (!networkListManager.IsConnectedToInternet)
                {
                    await _dialog.ShowMessageAsync(this, "Error", "No internet connection found. Please connect to internet and try again");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                await _dialog.ShowMessageAsync(this, "Error", string.Join(Environment.NewLine, ex.FromHierarchy(e => e.InnerException).Select(e => e.Message)));
            }
            finally
            {
                IsProgressVisible = false;
            }
        }
    }
}
