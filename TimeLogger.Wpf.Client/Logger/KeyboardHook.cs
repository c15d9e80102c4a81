/*
 * Declares the handler signature for raw key events: a sender plus RawKeyEventArgs.
 */
using System.Windows;

namespace TimeLogger.Wpf.Client.Logger
{
    public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);
}
