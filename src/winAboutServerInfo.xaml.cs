using System.Windows;

namespace ServerInfo
{
    /// <summary>
    /// Help --> About...: the program's name and version.
    /// </summary>
    public partial class winAboutServerInfo : Window
    {
        public winAboutServerInfo()
        {
            InitializeComponent();
        }
    }
}
