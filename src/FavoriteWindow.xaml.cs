/*
 * Shows the saved favorite texts in a list and lets the user copy one, delete one or clear them
 * all, with show and close storyboards taken from the window's resources. Deleting and copying use
 * one list position for both the ListBox and the HistoryConfig store, so the two must keep the
 * same order. The close button plays the close storyboard instead of closing at once, and the
 * window closes when a storyboard completes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Forms;
using ClipboardTool.Properties;
using ClipboardTool;

namespace ClipboardTool
{
    /// <summary>
    /// FavoriteWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FavoriteWindow : System.Windows.Window
    {
        //初始历史记录类实例
        HistoryConfig historyConfig = new HistoryConfig();
        private Storyboard ShowAnimation,CloseAnimation;
        private NotifyIcon notify;
        //皮肤助手
        private ThemeHelper themeHelper;
        //构造函数
        public FavoriteWindow(ref NotifyIcon notify)
        {
            InitializeComponent();//初始化
            this.themeHelper = new ThemeHelper(this);
            this.themeHelper.CCheck(ClipboardTool.Properties.Settings.Default.Theme, true);//调整风格
            this.grid1.Height = 0;
            this.ShowAnimation = (Storyboard)this.Resources["Show"];//初始化动画
            this.CloseAnimation = (Storyboard)this.Resources["Close"];//初始化动画
            this.notify = notify;
            this.ShowAnimation.Begin();//开始动画
        }

        //关闭按钮
        private void QuitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.CloseAnimation.Begin();//开始动画
        }

        //当窗口载入
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.historyConfig.ReadFavorite(this.FavoriteLine);
            this.CQChecked.IsChecked = Settings.Default.CopyQuit;
            this.Activate();//让窗口获得焦点
        }

        //拖动收藏窗口
        private void DragBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }

        private void FavoriteLine_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is null once the selection is reset to -1 by a delete or clear.
            var favorite = this.FavoriteLine.SelectedItem;
        }

        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.FavoriteLine.SelectedItem != null)
            {
                // The store is updated first, while SelectedIndex still points at the item.
                // Removing it from Items first would reset the selection and pass -1 here.
                this.historyConfig.RemoveFavorite(this.FavoriteLine.SelectedIndex);
                this.FavoriteLine.Items.RemoveAt(this.FavoriteLine.SelectedIndex);
            }
        }

        private void ClearAllBtn_Click(object sender, RoutedEventArgs e)
        {
                this.historyConfig.RemoveAllFavorite();
                // Reads the favorites back into the list after the store is emptied, so the view
                // follows the store.
                this.historyConfig.ReadFavorite(this.FavoriteLine);
        }

        //当点击复制按钮
        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.FavoriteLine.SelectedItem != null)
            {
                // This assumes favoriteList is in the same order as the list's items, so selected
                // row 2 reads favoriteList[2].
                string str = this.historyConfig.favoriteList[this.FavoriteLine.SelectedIndex];
                // The flag is set before the clipboard write, so it is already true when that
                // write changes the clipboard.
                MainWindow.copyFromApp = true;
                System.Windows.Clipboard.SetDataObject(str);
                this.notify.ShowBalloonTip(2400, "提醒：", "已复制到剪贴版。", ToolTipIcon.Info);
                if (CQChecked.IsChecked == true)
                {
                    this.CloseAnimation.Begin();//开始动画
                }
            }
        }

        private void CQChecked_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and the cast assumes it is not null. Save stores the
            // choice at once.
            Settings.Default.CopyQuit = (bool)this.CQChecked.IsChecked;
            Settings.Default.Save();
        }

        //关闭结束后关闭窗口
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // Closing only here lets the close storyboard play fully before the window goes away.
            this.Close();
        }
    }
}
