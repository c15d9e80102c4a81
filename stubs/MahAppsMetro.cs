// Stand-in for MahApps.Metro, which is not served here: only the members this client calls. A
// MetroWindow is a plain WPF window, and the dialog coordinator shows a plain WPF message box.
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogResult
    {
        Affirmative
    }

    public interface IDialogCoordinator
    {
        Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message);
    }

    public class DialogCoordinator : IDialogCoordinator
    {
        public static readonly IDialogCoordinator Instance = new DialogCoordinator();

        public Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message)
        {
            MessageBox.Show(message, title);
            return Task.FromResult(MessageDialogResult.Affirmative);
        }
    }
}
