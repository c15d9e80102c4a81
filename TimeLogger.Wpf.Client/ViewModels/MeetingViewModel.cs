/*
 * Backs a meeting window where the user enters an agenda and description, checks in, watches an
 * elapsed-time display, then checks out. Check-in builds a Meeting and posts it through
 * MeetingCall, keeping the server's returned copy in checkoutMeeting; check-out stamps that copy's
 * CheckOutTime and posts it to the same endpoint. A DispatcherTimer started at check-in refreshes
 * MeetingSessionTime each second until check-out stops it. Both posts first ask the COM network
 * list manager whether the machine is online and skip sending when it is not.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NETWORKLIST;
using NLog;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TimeLogger.Data;
using TimeLogger.Data.Entities.Models;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Api_Client;
using TimeLogger.Wpf.Client.Extensions;

namespace TimeLogger.Wpf.Client.ViewModels
{
    internal class MeetingViewModel : ValidationViewModel, INotifyPropertyChanged
    {
        #region

        private WebApiClient _client;
        private bool _isWindowVisible;
        private NLog.Logger _logger;
        private readonly IDialogCoordinator _dialog;
        /// <summary>
        /// Created anew at each check-in that reaches the timer branch; it stays null until the
        /// first check-in.
        /// </summary>
        DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Local time of the latest check-in; the tick handler measures elapsed time from it.
        /// </summary>
        DateTime StartTime;
        private string _meetingAgenda;
        private string _meetingDescription;
        private string _meetingSessionTime;
        private bool _checkInButton;
        private bool _checkOutButton;
        #endregion
        /// <summary>Meeting agenda</summary>
        [Required(ErrorMessage = "Meeting Agenda is required")]
        public string MeetingAgenda
        {
            get => _meetingAgenda;
            set { _meetingAgenda = value; OnPropertyChanged(nameof(MeetingAgenda)); }
        }

        /// <summary>Meeting CheckIn Button</summary>
        public bool CheckInButton
        {
            get => _checkInButton;
            set { _checkInButton = value; OnPropertyChanged(nameof(CheckInButton)); }
        }

        /// <summary>Meeting CheckOut Button</summary>
        public bool CheckOutButton
        {
            get { return _checkOutButton; }

            set { _checkOutButton = value; OnPropertyChanged(nameof(CheckOutButton)); }

        }
        /// <summary>Meeting Session Time</summary>
        public string MeetingSessionTime
        {
            get => _meetingSessionTime;
            set { _meetingSessionTime = value; OnPropertyChanged(nameof(MeetingSessionTime)); }
        }

        /// <summary>Meeting description</summary>
        [Required(ErrorMessage = "Meeting description is required")]

        public string MeetingDescription
        {
            get => _meetingDescription;
            set { _meetingDescription = value; OnPropertyChanged(nameof(MeetingDescription)); }
        }
        #region



        /// <summary>Initializes a new instance of the MeetingViewModel class.</summary>
        public MeetingViewModel(IDialogCoordinator dialog, WebApiClient client, NLog.Logger logger)
        {
            _client = client;
            _dialog = dialog;
            _logger = logger;
            // Starts in the same state that check-out restores: zero time shown, check-in enabled,
            // check-out disabled.
            _meetingSessionTime = "00:00:00";
            _checkInButton = true;
            _checkOutButton = false;
        }


        #region Shell properties

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises the PropertyChanged event.</summary>
        public void OnPropertyChanged([CallerMemberName] string caller = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
        }

        /// <summary>Gets or sets a value indicating whether window is visible</summary>
        /// 
        public bool IsWindowVisible
        {
            get => _isWindowVisible;
            // The setter raises no PropertyChanged, so bindings are not told when this value
            // changes.
            set
            {
                _isWindowVisible = value;
            }
        }
        #endregion
        #endregion

        #region Commands
        /// <summary>Gets the meeting CheckIn Command</summary>
        /// <value>The meeting check-in command.</value>
        /// 
        public ICommand MeetingCheckInCommand
        {
            get
            {
                // Each read of the property builds a new Commands object whose CanExecute always
                // returns true, so the command never disables itself.
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = x =>
                    {
                        MeetingCheckInTime();
                    }
                };
            }
        }
        /// <summary>Gets the meeting CheckOut Command</summary>
        /// <value>The meeting check-out command.</value>
        public ICommand MeetingCheckOutCommand
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = x =>
                    {
                        MeetingCheckOutTime();
                    }
                };
            }
        }
        /// <summary>Gets the close Command</summary>
        /// <value>The close Command.</value>
        public ICommand MeetingClose
        {
            get
            {
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = x =>
                    {
                        // The command parameter must be a MetroWindow or null; any other object
                        // makes this cast throw.
                        MeetingClosed((MetroWindow)x);
                    }
                };
            }
        }

        #endregion


        /// <summary>
        /// Returns true on every path, including offline, a non-positive Id or a caught exception,
        /// so the check-in caller always goes on to start its timer.
        /// </summary>
        public async Task<bool> MeetingCall(Meeting meeting)
        {
            try
            {
                // Creates the COM object for this CLSID and posts only if it implements
                // INetworkListManager and reports an internet connection; otherwise nothing is
                // sent and nothing is logged.
                if (Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"))) is INetworkListManager networkListManager && networkListManager.IsConnectedToInternet)
                {
                    // Converts the caller's local check-in time to UTC in place, so the Meeting
                    // passed in is changed.
                    meeting.CheckInTime = meeting.CheckInTime.ToUniversalTime();
                    // The first await yields the HTTP response and the second deserializes its
                    // body as a Meeting; the status code is not checked before reading.
                    var response = await (await _client.Post("api/Meeting/MeetingPost", meeting)).Content.ReadAsAsync<Meeting>();
                    // A positive Id means the server stored the meeting; that returned copy, not
                    // the local object, is what check-out later updates.
                    if (response.Id > 0)
                    {

                        checkoutMeeting = response;
                    }
                    else
                    {
                        _logger.Error("Meeting could not be created at this time.");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return true;
        }


        /// <summary>
        /// Meeting Check In Time
        /// </summary>
        private async void MeetingCheckInTime()
        {
            // Both fields must be non-null and non-empty; whitespace-only text still passes.
            if (!String.IsNullOrEmpty(MeetingAgenda) && !String.IsNullOrEmpty(MeetingDescription))
            {
                StartTime = DateTime.Now;
                var meeting = new Meeting();
                meeting.Agenda = MeetingAgenda;
                meeting.Description = MeetingDescription;
                meeting.UserId = AccountAccess.UserInfo.Id;
                meeting.CreatedOn = DateTime.Now;
                meeting.IsActive = true;
                meeting.CheckInTime = StartTime;
                // Check-in is turned off before the server call, so a second click while it is
                // pending starts no second meeting. Check-out and the timer start only after it.
                CheckInButton = false;
                if (await MeetingCall(meeting))
                {
                    CheckOutButton = true;
                    //Create a new instance of the DispatcherTimer  
                    dispatcherTimer = new DispatcherTimer();
                    //Register for the Tick event  
                    dispatcherTimer.Tick += MeetingTimerTick;
                    //Set the Interval to 1 second  
                    dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
                    // Each check-in makes a fresh timer, and check-out unhooks and stops the
                    // current one, so tick handlers do not pile up across sessions.
                    dispatcherTimer.Start();
                }
            }
            else
            {
                if (String.IsNullOrEmpty(MeetingAgenda) || String.IsNullOrEmpty(MeetingDescription))
                {
                    // Passes this view model as the dialog context, which the coordinator uses to
                    // find the window to show the message in.
                    await _dialog.ShowMessageAsync(this, "Meeting", "Meeting agenda and description required");
                }
            }
        }
        void MeetingClosed(MetroWindow window)
        {
            window?.Close();
        }
        /// <summary>
        /// Holds the server's copy of the meeting between check-in and check-out; set to null once
        /// a check-out post succeeds.
        /// </summary>
        Meeting checkoutMeeting;


        /// <summary>
        /// Meeting Check Out Time
        /// </summary>
        private async void MeetingCheckOutTime()
        {
            try
            {
                // Same online check as MeetingCall, plus a started timer; if any part fails the
                // post is skipped silently and only the reset below runs.
                if (Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"))) is INetworkListManager networkListManager && networkListManager.IsConnectedToInternet && dispatcherTimer != null)
                {
                    // The null-conditional comparison is false when no meeting is held, so a
                    // skipped or unsuccessful check-in lands in the error branch.
                    if (checkoutMeeting?.Id > 0)
                    {
                        checkoutMeeting.CheckOutTime = DateTime.Now.ToUniversalTime();
                        // Reposts the whole server copy to the check-in endpoint with CheckOutTime
                        // filled in as UTC.
                        var response = await _client.Post("api/Meeting/MeetingPost", checkoutMeeting);
                        if (response.IsSuccessStatusCode)
                        {
                            // Cleared only on success; after a rejected post the copy stays held,
                            // though the reset below still re-enables check-in.
                            checkoutMeeting = null;
                        }
                        else
                        {
                            _logger.Error("Invalid meeting data");
                        }
                    }
                    else
                    {
                        _logger.Error("Error checkout meeting.");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            // Runs after the try block whatever the outcome, so the form returns to its initial
            // state and the agenda and description are cleared even when nothing was posted.
            dispatcherTimer.Tick -= MeetingTimerTick;
            dispatcherTimer.Stop();
            MeetingSessionTime = "00:00:00";
            CheckInButton = true;
            CheckOutButton = false;
            MeetingAgenda = "";
            MeetingDescription = "";
        }
        /// <summary>
        /// Meeting timer elapsed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeetingTimerTick(object sender, EventArgs e)
        {
            // Recomputed from StartTime on every tick, so late or missed ticks do not add drift.
            var ticks = (DateTime.Now - StartTime).Ticks;
            // Example: check-in at 10:00:00 and a tick at 10:01:05 give 65 seconds, or 650,000,000
            // ticks, which TotalLogTime turns into the text shown after the prefix.
            MeetingSessionTime = "This Meeting: " + ticks.TotalLogTime();
        }
    }
}
