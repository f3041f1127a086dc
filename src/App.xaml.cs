using System.Linq;
using System.Windows;

namespace ClipboardTool
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string args = "";
            // Only the first command-line argument is passed on; none gives an empty string.
            if (e.Args.Length > 0) { args = e.Args.First(); }
            var main = new MainWindow(args);
            bool closed = false;
            main.Closed += (s, ev) => { closed = true; };
            // ShowDialog blocks until the main window closes or is hidden; a closed window can't
            // be shown again.
            main.ShowDialog();
            if (!closed) main.Show();
        }
    }
}
