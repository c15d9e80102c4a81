using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows;
using TimeLogger.Wpf.Client.Extensions;

namespace TimeLogger.Wpf.Client
{
    /// <summary>
    /// Shows the running log and checks it out. The stopped log is stored in the Login folder,
    /// and the main window's SyncData uploads it at the next check-in or start.
    /// </summary>
    public partial class CheckIn : Window
    {
        public CheckIn()
        {
            InitializeComponent();
            ProjectTitle.Text = Data.CurrentProject?.Title;
            // The start time is stored in UTC.
            StartedAt.Text = Data.CurrentLog == null ? "" : "Started at " + Data.CurrentLog.StartTime.ToLocalTime().ToString("g");
            // The window also opens when the server refused the check-in and no log is running.
            CheckOut.IsEnabled = Data.IsActiveProject;
        }

        private void CheckOut_Click(object sender, RoutedEventArgs e)
        {
            var log = Data.CurrentLog;
            log.StopTime = DateTime.Now.ToUniversalTime();
            log.IsActive = false;
            File.WriteAllText(Path.Combine(Data.BaseUrl, "Login", $"LogInfo_{log.ProjectId}.txt"), JsonConvert.SerializeObject(log).Encrypt());
            Data.IsActiveProject = false;
            Close();
        }
    }
}
