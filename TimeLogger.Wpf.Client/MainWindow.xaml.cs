/*
 * Hosts MainWindowViewModel. It marks the window visible before the view is built, binds the model
 * as DataContext, runs the model's load command once the window has loaded, and runs its closing
 * command when the window starts to close. Each change of the project selection recomputes the log
 * totals through LoadLogsData.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using NLog;
using System.Windows.Controls;
using TimeLogger.Wpf.Client.Api_Client;
using TimeLogger.Wpf.Client.ViewModels;

namespace TimeLogger.Wpf.Client
{
    /// <summary>
    /// The projects of the user: loaded when the window loads, logged out when it closes.
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        private readonly MainWindowViewModel _model = new MainWindowViewModel(DialogCoordinator.Instance, new WebApiClient(), LogManager.GetCurrentClassLogger());

        public MainWindow()
        {
            _model.IsWindowVisible = true;
            InitializeComponent();
            DataContext = _model;
            Loaded += (o, e) => _model.LoadCommand.Execute(null);
            Closing += (o, e) => _model.ClosingCommand.Execute(null);
        }

        private void Projects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _model.LoadLogsData();
        }
    }
}
