/*
 * A settings window that lets the user pick a theme for the main window and rebuilds that window's
 * history ListBox. Opening plays the Show storyboard and the close button plays Close. The window
 * closes only in Storyboard_Completed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ClipboardTool
{
    /// <summary>
    /// ThemeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class ThemeSetting : Window
    {
        ThemeHelper themeHelper;
        Window AppWindow;
        Storyboard CloseAnimation;
        ListBox listBox;
        public ThemeSetting(Window window,ListBox listBox)
        {
            InitializeComponent();
            AppWindow = window;
            // The helper targets the main window, so Save recolours that window rather than this
            // one.
            themeHelper = new ThemeHelper(AppWindow);
            Storyboard ShowAnimation = (Storyboard)Resources["Show"];
            CloseAnimation = (Storyboard)Resources["Close"];
            ShowAnimation.Begin();
            this.listBox = listBox;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            themeHelper.ThemeSettingLoaded(ref ThemeList,this);
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            themeHelper.Save(ref ThemeList,this, ref listBox);
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            Close();
        }

        private void CloseBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The window is not closed here; closing waits for the storyboard to finish.
            CloseAnimation.Begin();
        }

        private void CloseBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            CloseBtn.Foreground = new SolidColorBrush(Colors.Gray);
        }

        private void CloseBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            CloseBtn.Foreground = new SolidColorBrush(Colors.Black);
        }
    }
}
