using System.Windows;

namespace TimeLogger.Wpf.Client
{
    public partial class CheckIn : Window
    {
        public CheckIn()
        {
            InitializeComponent();
        }
    }
}
