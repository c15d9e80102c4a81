using System;
using System.Collections.Generic;
using System.IO;
using TimeLogger.Data.Entities.ViewModels;

namespace TimeLogger.Wpf.Client
{
    /// <summary>
    /// The client's state: the per-user folder of its files and the running log.
    /// </summary>
    public static class Data
    {
        static Data()
        {
            // The user and project files go in User, the logs waiting for sync in Login.
            Directory.CreateDirectory(Path.Combine(BaseUrl, "User"));
            Directory.CreateDirectory(Path.Combine(BaseUrl, "Login"));
        }

        public static string BaseUrl { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TimeLogger");
        public static bool IsCheckOutBySleep { get; set; }
        public static bool IsActiveProject { get; set; }
        public static TimeLogViewModel CurrentLog { get; set; }
        public static ProjectViewModel CurrentProject { get; set; }
        public static List<TimeLogViewModel> TotalLogs { get; set; }
    }
}
