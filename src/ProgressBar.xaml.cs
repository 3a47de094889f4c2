using System.Windows;

namespace ServerInfo
{
    /// <summary>
    /// The start-up progress window: ServerInfoMain sets its bar, step text and percentage while
    /// the data is collected.
    /// </summary>
    public partial class ProgressBar : Window
    {
        public ProgressBar()
        {
            InitializeComponent();
        }
    }
}
