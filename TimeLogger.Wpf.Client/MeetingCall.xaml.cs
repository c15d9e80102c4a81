/*
 * Binds the window to a new MeetingViewModel built with the shared dialog coordinator, a fresh API
 * client and a class logger.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using TimeLogger.Wpf.Client.Api_Client;
using TimeLogger.Wpf.Client.ViewModels;

namespace TimeLogger.Wpf.Client
{
    public partial class MeetingCall : MetroWindow
    {
        public MeetingCall()
        {
            InitializeComponent();
            DataContext = new MeetingViewModel(DialogCoordinator.Instance, new WebApiClient(), LogManager.GetCurrentClassLogger());
        }
    }
}
