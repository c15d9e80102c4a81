/*
 * Opens the login window on startup as the application's first window.
 */
using System.Windows;

namespace TimeLogger.Wpf.Client
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new LoginWindow().Show();
        }
    }
}
