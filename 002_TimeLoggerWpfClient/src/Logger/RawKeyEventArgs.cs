using System;

namespace TimeLogger.Wpf.Client.Logger
{
    /// <summary>
    /// The raw key data of one key event.
    /// </summary>
    public class RawKeyEventArgs : EventArgs
    {
        /// <summary>The virtual-key code of the key.</summary>
        public int VKCode;
    }
}
