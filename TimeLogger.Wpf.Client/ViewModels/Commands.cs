/*
 * ICommand that defers to two settable delegates. With no CanExecute delegate the command is
 * always enabled, and with no Execute delegate running it does nothing.
 */
using System;
using System.Windows.Input;

namespace TimeLogger.Wpf.Client.ViewModels
{
    /// <summary>
    /// A command that runs the delegates it is given.
    /// </summary>
    public class Commands : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }

        /// <summary>
        /// Hooking into CommandManager.RequerySuggested lets bound controls re-check CanExecute
        /// when WPF suggests a requery, with no manual raise.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteDelegate == null || CanExecuteDelegate(parameter);
        }

        public void Execute(object parameter)
        {
            ExecuteDelegate?.Invoke(parameter);
        }
    }
}
