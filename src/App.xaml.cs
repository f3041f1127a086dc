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
            // ShowDialog blocks until the main window closes.
            main.ShowDialog();
            main.Show();
        }
    }
}
