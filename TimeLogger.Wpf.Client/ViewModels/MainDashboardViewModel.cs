/*
 * Drives a dashboard window's visibility: running the check-in command waits two seconds, hides
 * the window by setting WindowVisible to false, and shows it again five seconds later. Each
 * WindowVisible assignment raises PropertyChanged with the property's name, so bound views follow
 * it. The constructor starts the window visible.
 */
using MahApps.Metro.Controls.Dialogs;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using TimeLogger.Wpf.Client.ViewModels;


namespace TimeLogger.Wpf.Client.ViewModels
{
    public class MainDashboardViewModel : ValidationViewModel, INotifyPropertyChanged
    {
        
        private readonly IDialogCoordinator _dialog;
        private bool _windowVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public System.Windows.Input.ICommand CheckInCommand
        {
            get
            {
                // A new command object is built on every read of this property, and it can always
                // execute.
                return new Commands()
                {
                    CanExecuteDelegate = x => true,
                    ExecuteDelegate = async x =>
                        await CheckIn()
                };
            }
        }

        public bool WindowVisible
        {
            get
            {
                return _windowVisible;
            }
            set
            {
                _windowVisible = value;
                OnPropertyChanged();
            }
        }

        public MainDashboardViewModel(IDialogCoordinator dialog)
        {
            _dialog = dialog;
            WindowVisible = true;
        }

        private async Task CheckIn()
        {
            // One run takes about seven seconds; executing again meanwhile starts a second
            // sequence that overlaps the first.
            await Task.Delay(2000);
            WindowVisible = false;
            await Task.Delay(5000);
            WindowVisible = true;
        }

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(caller));
        }

    }
}
