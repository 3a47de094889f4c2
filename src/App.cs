using System;
using System.Windows;

namespace ServerInfo
{
    /// <summary>
    /// The start. With "WriteLogsOnly" the window's constructor has already written the report and
    /// closed the window, so the process ends; otherwise the window runs until it is closed.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            App myApp = new App();
            ServerInfoMain myWindow = new ServerInfoMain();
            if (!ServerInfoMain.CommandLineOnly)
            {
                myApp.Run(myWindow);
            }
        }
    }
}
