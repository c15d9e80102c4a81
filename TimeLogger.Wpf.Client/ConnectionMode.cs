/*
 * Names the two connection states, Online and Offline, and no others.
 */
namespace TimeLogger.Wpf.Client
{
    public enum ConnectionMode
    {
        Online,Offline
    }
}
