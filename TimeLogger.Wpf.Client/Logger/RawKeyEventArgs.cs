using System;

namespace TimeLogger.Wpf.Client.Logger
{
    /// <summary>
    /// The raw key data of one key event.
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
    }
}
