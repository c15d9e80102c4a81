using System.Windows;

namespace TimeLogger.Wpf.Client
{
    public partial class App : Application
    {
    }
}
