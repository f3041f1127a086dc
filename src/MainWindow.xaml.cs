/*
 * Keeps a running clipboard history and shows it in historyListBox. ClipboardHooker raises
 * ClipboardUpdated, and OnClipboardUpdated builds a numbered header plus the copied text or file
 * paths, then hands both to HistoryConfig, which saves them and reloads the list. A Ctrl-based
 * global hotkey, the tray icon's double-click and its menu all route to ShowHideApp. If a copy
 * happened within the last 1.5 seconds, ShowHideApp saves that text as a favorite; otherwise it
 * shows, activates or hides the window. Showing, hiding and exiting start storyboards, and the
 * completion handlers hide the window or dispose the tray icon and end the process. Options such
 * as hotkey, autostart, timestamps and weekly clearing persist in Properties.Settings.Default, and
 * a hotkey change needs a restart.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Timers;
using ClipboardHook;
using Clipboard = System.Windows.Clipboard;
using SaveFileDialog = Microsoft.Win32.SaveFileDialog;

using Microsoft.Win32;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Diagnostics;
using AppAutoStart;
using System.Windows.Interop;
using System.IO;
using System.Security.Principal;
using Application = System.Windows.Application;
using Message = System.Windows.Forms.Message;
using MenuItem = System.Windows.Forms.MenuItem;
using ContextMenu = System.Windows.Forms.ContextMenu;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace ClipboardTool
{
	/// <summary>
	/// MainWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MainWindow : Window
	{
        /// <summary>
        /// Each title-bar button has three images: normal, hover (Enter) and pressed (Pres). The
        /// mouse handlers swap between them, and MouseUp restores the normal image before acting.
        /// </summary>
        BitmapImage CloseCH = new BitmapImage(new Uri("Resources/关闭.png", System.UriKind.Relative));
        BitmapImage CloseEnter = new BitmapImage(new Uri("Resources/关闭Enter.png", System.UriKind.Relative));
        BitmapImage ClosePres = new BitmapImage(new Uri("Resources/关闭Pres.png", System.UriKind.Relative));
        BitmapImage MinCH = new BitmapImage(new Uri("Resources/最小化.png", System.UriKind.Relative));
        BitmapImage MinEnter = new BitmapImage(new Uri("Resources/最小化Enter.png", System.UriKind.Relative));
        BitmapImage MinPres = new BitmapImage(new Uri("Resources/最小化Pres.png", System.UriKind.Relative));


        /// <summary>
        /// These are looked up by resource key in the constructor. The ShowD/CloseD pair and the
        /// Show pair are chosen by NormalAndMin.
        /// </summary>
        private Storyboard MinSize;
        private Storyboard NormalSize;
        private Storyboard ShowAnimation;
        private Storyboard ShowDAnimation;
        private Storyboard CloseAnimation;
        private Storyboard CloseDAnimation;

        private ThemeHelper themeHelper;

        /// <summary>
        /// Created in OnSourceInitialized, after the window's source exists, and unsubscribed and
        /// disposed in OnClosed.
        /// </summary>
        private ClipboardHooker m_clipboardHooker;
        protected override void OnSourceInitialized(EventArgs e)
        {
            // Registers the clipboard hook and the global hotkey once per run. The hotkey setting
            // is read only here, which is why CtrlKey asks for a restart.
            base.OnSourceInitialized(e);

            m_clipboardHooker = new ClipboardHooker(this);
            m_clipboardHooker.ClipboardUpdated += OnClipboardUpdated;

            // Starts as Z, so an unknown or missing KeyName falls back to Ctrl+Z. For example,
            // "CtrlAndSpace" yields Ctrl+Space.
            Keys mykeys = Keys.Z;
            switch (Properties.Settings.Default.KeyName)
            {
                case "CtrlAndZ":
                    mykeys = Keys.Z;
                    break;
                case "CtrlAndSpace":
                    mykeys = Keys.Space;
                    break;
                case "CtrlAndS":
                    mykeys = Keys.S;
                    break;
            }
            
            SetHotkey.HotKeyWPF hotKey = new SetHotkey.HotKeyWPF(this, SetHotkey.HotKeyWPF.KeyFlags.Ctrl, mykeys);
            hotKey.OnHotKey += ShowHideApp;
        }    
        
        /// <summary>
        /// 如果最小化到托盘，点击托盘图标，可以显示；反之隐藏。
        /// </summary>
        private void ShowHideApp()
        {
            // Timer is enabled by OnClipboardUpdated and stops itself after 1.5 s because
            // AutoReset is false. Pressing the hotkey within that window therefore saves the
            // just-copied text as a favorite instead of toggling the window.
            if (Timer.Enabled == true)
            {
                try
                {
                    //文本格式
                    string fContent = Clipboard.GetText();
                    historyConfig.SaveFavorite(fContent);
                    notify.ShowBalloonTip(2400, "已收藏文本 : ", fContent, System.Windows.Forms.ToolTipIcon.Info);
                    // Disabling the timer makes a second press inside the same window toggle the
                    // window instead of saving again.
                    Timer.Enabled = false;
                }
                catch(Exception)
                {
                    System.Windows.MessageBox.Show("不要狂复制文本又按收藏文本。若没做就是其他bug了。", "error:");
                }
                
            }
            else 
            {
                // A visible, focused window is hidden. A visible window without focus is only
                // brought to the front. A hidden window is shown.
                if (IsShow == true)
                {
                    if (IsActive == true) HiddenTheApp();
                    else Activate();
                }
                else ShowTheApp();
            }
        }
        /// <summary>
        /// Shared store for history entries, favorites and the history counter. It also fills
        /// historyListBox.
        /// </summary>
        HistoryConfig historyConfig = new HistoryConfig();
        //系统托盘打开
        NotifyIcon notify = new System.Windows.Forms.NotifyIcon();
        /// <summary>
        /// Null until NotifyIconShow runs in MainForm_Loaded. ShowTheApp and HiddenTheApp write its
        /// Text, so they depend on load having completed.
        /// </summary>
        MenuItem showItem;
        /// <summary>
        /// Tracks whether the window should be visible, independent of focus. ShowHideApp uses it
        /// to choose between show and hide.
        /// </summary>
        bool IsShow = true;

        /// <summary>
        /// Builds the tray icon and its two-item menu. It is called once from MainForm_Loaded.
        /// </summary>
        void NotifyIconShow()
        {
            showItem = new MenuItem("显示软件");
            MenuItem exitItem = new MenuItem("退出");
            //捷运菜单
            MenuItem[] menuItems = new MenuItem[] { showItem, exitItem };
            notify.ContextMenu = new ContextMenu(menuItems);
            //更换我的图标
            notify.Icon = ClipboardTool.Properties.Resources.剪贴版ClipboardNew;
            //利用已写的方法进行事件“转交”
            showItem.Click += ShowItem_Click;
            exitItem.Click += ExitItem_Click;
            //创建鼠标双击事件
            notify.MouseDoubleClick += Notify_MouseDoubleClick;
            notify.Visible = true;
            notify.ShowBalloonTip(2400, "提醒：", "Clipboard History的系统托盘在这边。", System.Windows.Forms.ToolTipIcon.Info);
        }

        private void Notify_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left-button double-click toggles the window; other buttons are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left) ShowHideApp();
        }

        private void ExitItem_Click(object sender, EventArgs e)
        {
            ExitCode();
        }
        void ExitCode()
        {
            // Exit is not immediate: the process ends when the close storyboard completes, in
            // Storyboard_Completed_Close.
            CloseAnimation.Begin();
        }

        private void ShowItem_Click(object sender, EventArgs e)
        {
            ShowHideApp();
        }

        public void ShowTheApp()
        {
            // The tray item's label always names the action it will perform next.
            showItem.Text = "隐藏软件";
            IsShow = true;
            Visibility = Visibility.Visible;
            ShowInTaskbar = true;
            Show();
            Activate();
            // NormalAndMin false means compact mode, so the compact entrance animation plays
            // instead of the normal one.
            if (!NormalAndMin)
            {
                ShowDAnimation.Begin();
            }
            else 
            {
                ShowAnimation.Begin();
            }
        }

        public void HiddenTheApp()
        {
            showItem.Text = "显示软件";
            // The window is not hidden here. CloseDAnimation plays first, and Hide is called in
            // Storyboard_Completed_Hide.
            IsShow = false;
            ShowInTaskbar = false;
            CloseDAnimation.Begin();
        }
        //系统托盘结束

        int num = 1;
        /// <summary>
        /// One-shot 1.5-second window after a copy, during which the hotkey saves a favorite.
        /// </summary>
        System.Timers.Timer Timer = new System.Timers.Timer();
        /// <summary>
        /// When true, the next clipboard update is skipped and the flag is reset. Each set
        /// therefore suppresses exactly one entry.
        /// </summary>
        public static bool copyFromApp = false;
		/// <summary>
		/// command is kept for MainForm_Loaded, where "-s" starts the app hidden in the tray.
		/// </summary>
		public MainWindow(string command)
		{
			this.InitializeComponent();

            this.themeHelper = new ThemeHelper(this);
            themeHelper.CCheck(Properties.Settings.Default.Theme, true);

            this.commands = command;

            Timer.Elapsed += Timer_Elapsed;
            Timer.Interval = 1500;//每1.5秒检查是否应该增加文本。
            // With AutoReset false the timer raises Elapsed once and then reports Enabled false.
            // ShowHideApp relies on this.
            Timer.AutoReset = false;


            // 在代码中查找 Storyboard 的方法
            MinSize = (Storyboard)this.Resources["Small"];
            NormalSize = (Storyboard)this.Resources["Normal"];
            //登场动画
            ShowAnimation = (Storyboard)this.Resources["Show"];
            ShowDAnimation = (Storyboard)this.Resources["ShowD"];
            //退场动画
            CloseAnimation = (Storyboard)this.Resources["Close"];
            CloseDAnimation = (Storyboard)this.Resources["CloseD"];
        }

        private void OnClipboardUpdated(object sender, EventArgs e)
        {
            // The flag is consumed here, so only the first update after it is set is ignored.
            if (copyFromApp == true)
            {
                //复制自本软件时一律不添加历史记录
                copyFromApp = false;
            }
            else
            {
                // Clipboard.GetText returns an empty string rather than null when there is no
                // text, so any update with the timer idle starts the 1.5-second window.
                if (Timer.Enabled == false && Clipboard.GetText() != null)
                {
                    Timer.Enabled = true;
                }
                string datetime = null;

                // The header follows the Timestamps menu item. For example, with num 3 and
                // timestamps off, the header is "History 3 :" plus a newline, and num becomes 4.
                if (GetTimesItem.IsChecked == true)
                {
                    datetime = System.DateTime.Now.ToString() + " : History " + num + Environment.NewLine;
                    num++;
                }
                else
                {
                    datetime = "History " + num + " :" + Environment.NewLine;
                    num++;
                }
                string copyText = "";
                // File paths are joined with newlines and no trailing newline. For example, files
                // a and b give "a\r\nb". Any text is appended directly after the last path without
                // a separator.
                if (Clipboard.ContainsFileDropList())
                {
                    for (int item = 0; item < Clipboard.GetFileDropList().Count; item++)
                    {
                        if (item != Clipboard.GetFileDropList().Count - 1)
                        {
                            copyText += Clipboard.GetFileDropList()[item] + Environment.NewLine;
                        }
                        else copyText += Clipboard.GetFileDropList()[item];
                    }
                }
                if (Clipboard.ContainsText())
                {
                    copyText += Clipboard.GetText();
                }
                // Save receives num after the increment, so the number passed is one higher than
                // the one in the header. Read then reloads the whole list box.
                historyConfig.Save(copyText, num, datetime);
                historyConfig.Read(historyListBox);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The hooker exists only once OnSourceInitialized has run, so a window closed before
            // that skips cleanup.
            if (m_clipboardHooker == null) return;
            m_clipboardHooker.ClipboardUpdated -= OnClipboardUpdated;
            m_clipboardHooker.Dispose();
        }

        //计时器模块
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
        //计时器模块结束

        /* 启动类模块 */

        private string commands = "";
        private void MainForm_Loaded(object sender, RoutedEventArgs e)
        {
            // The presence of the marker file asks for an autostart toggle. AStart runs before
            // AutoStartItem is loaded from settings, so it toggles from the menu item's initial
            // checked state. The file is deleted so this happens once.
            if (File.Exists(asfile))
            {
                AStart();
                File.Delete(asfile);
            }
            AutoStartItem.IsChecked = Properties.Settings.Default.AS;
            GetTimesItem.IsChecked = Properties.Settings.Default.GT;
            switch (Properties.Settings.Default.KeyName)
            {
                case "CtrlAndZ":
                    CtrlAndZ.IsChecked = true;
                    break;
                case "CtrlAndSpace":
                    CtrlAndSpace.IsChecked = true;
                    break;
                case "CtrlAndS":
                    CtrlAndS.IsChecked = true;
                    break;
            }
            // TimeOfClear 0 means weekly clearing. CC ensures one clear per Sunday: any non-Sunday
            // launch sets it true, and the first Sunday launch clears the history and sets it
            // false. Later Sunday launches then skip clearing.
            if (Properties.Settings.Default.TimeOfClear == 0)
            {
                weektime.IsChecked = true;
                //星期天清理
                if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday && Properties.Settings.Default.CC == true)
                {
                    Properties.Settings.Default.CC = false;
                    historyListBox.Items.Clear();
                    historyConfig.ClearConfig(ref num);
                    System.Windows.MessageBox.Show("已到星期日，自动清理记录完毕！", "清理记录：", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else if (DateTime.Now.DayOfWeek != DayOfWeek.Sunday)
                {
                    Properties.Settings.Default.CC = true;
                }
            }
            // Saves the CC changes made above.
            Properties.Settings.Default.Save();
            NotifyIconShow();//托盘加载


            // Read after any clearing, so it replaces the value ClearConfig wrote through ref.
            num = historyConfig.ReadNum();
            Activate();
            // "-s" does what HiddenTheApp does, but hides at once without an animation.
            switch (commands)
            {
                case "-s":
                    #region 系统托盘模块
                    showItem.Text = "显示软件";
                    IsShow = false;
                    ShowInTaskbar = false;
                    Visibility = System.Windows.Visibility.Hidden;
                    Hide();
                    #endregion
                    break;
            }
            ShowAnimation.Begin();
        }//MainWindow加载

        private void DragMoveLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove blocks until the mouse button is released, so the colour must be set before
            // it.
            DragMoveLabel.Foreground = new SolidColorBrush(Colors.LightGray);
            this.DragMove();
        }

        private void DragMoveLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            DragMoveLabel.Foreground = new SolidColorBrush(Colors.White);
        }

        private void DragMoveLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            DragMoveLabel.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// 0 is the normal state and 1 is always-on-top; TitleText_MouseDoubleClick flips between
        /// them and updates the title.
        /// </summary>
        int topnum = 0;

        private void TitleText_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            string content = "Clipboard History";
            switch (topnum)
            {
                case 0://未顶置状态
                    topnum = 1;
                    //状态切换
                    this.Topmost = true;
                    TitleText.Content = content + " (软件已顶置)";
                    break;
                case 1://顶置状态
                    topnum = 0;
                    this.Topmost = false;
                    TitleText.Content = content;
                    break;
            }
        }

        //属性控制--是否有管理员权限
        public static bool IsAdministrator()
        {
            // True only when the current Windows identity is in the built-in Administrators role.
            WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        AppInfo appInfo = new AppInfo();

        void AStart()
        {
            // Toggles autostart from the menu item's current check state. It updates the shortcut,
            // the AS setting and the check mark together, and saves the settings immediately.
            AutoStartShotcut asc = new AutoStartShotcut();
            if (AutoStartItem.IsChecked)
            {
                //开机自启移除
                asc.SetMeAutoStart(false);
                Properties.Settings.Default.AS = false;
                Properties.Settings.Default.Save();
                AutoStartItem.IsChecked = false;
                return;
            }
            else
            {
                asc.SetMeAutoStart(true);
                Properties.Settings.Default.AS = true;
                Properties.Settings.Default.Save();
                AutoStartItem.IsChecked = true;
            }
        }
        #region 菜单模块
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            //开机自启点击
            AStart();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            HiddenTheApp();
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show(appInfo.GetDescription(), "说明:", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show(appInfo.GetMessage(), appInfo.GetTitle(), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /*任务栏右键菜单模块*/

        private void GetTimesItem_Click(object sender, RoutedEventArgs e)
        {
            // Flips the check mark and the GT setting together. OnClipboardUpdated reads IsChecked
            // directly, so the change applies to the next copy.
            var con = Properties.Settings.Default;
            if (GetTimesItem.IsChecked)//true：加时间
            {
                con.GT = false;
                GetTimesItem.IsChecked = false;
            }
            else
            {
                con.GT = true;
                GetTimesItem.IsChecked = true;
            }
            //保存
            con.Save();
        }

        private void DebugBtn_Click(object sender, RoutedEventArgs e)
        {
            string[] array = new string[0];
            string result = "";
            foreach (string item in array)
            {
                result += item + Environment.NewLine;
            }
            System.Windows.MessageBox.Show(result, "Debug Result:", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Marker file in the user's Personal folder. Its presence at startup triggers one
        /// autostart toggle in MainForm_Loaded.
        /// </summary>
        String asfile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "as.as");

        private void CloseBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            CloseBtn.Source = CloseEnter;
        }

        private void CloseBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            CloseBtn.Source = CloseCH;
        }

        private void CloseBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CloseBtn.Source = ClosePres;
        }

        private void CloseBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CloseBtn.Source = CloseCH;
            // The close action runs on button release, not press, after restoring the normal
            // image.
            ExitCode();
        }

        private void MinBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            MinBtn.Source = MinEnter;
        }

        private void MinBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            MinBtn.Source = MinCH;
        }

        private void MinBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MinBtn.Source = MinPres;
        }

        private void MinBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MinBtn.Source = MinCH;
            // Minimizing hides to the tray through the animated hide path.
            HiddenTheApp();
        }
        #endregion

        #region 右键菜单栏
        private void ClearNow_Click(object sender, RoutedEventArgs e)
        {
            historyListBox.Items.Clear();
            // ClearConfig resets num through ref, so the next history entry restarts from whatever
            // value it sets.
            historyConfig.ClearConfig(ref num);
            System.Windows.MessageBox.Show("清理完毕！", "清理结果：", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void weektime_Click(object sender, RoutedEventArgs e)
        {
            var con = Properties.Settings.Default;
            // TimeOfClear 0 turns Sunday clearing on and 1 turns it off. The setting takes effect
            // at the next MainForm_Loaded.
            if (weektime.IsChecked == false)
            {
                weektime.IsChecked = true;
                con.TimeOfClear = 0;
            }
            else
            {
                weektime.IsChecked = false;
                con.TimeOfClear = 1;
            }
            con.Save();
        }

        //收藏窗口
        private void FavoriteItem_Click(object sender, RoutedEventArgs e)
        {
            // Opened modally; notify is passed by ref.
            FavoriteWindow fw = new FavoriteWindow(ref notify);
            fw.ShowDialog();
        }
        //收藏窗口结束
        #endregion

        private void MainForm_Activated(object sender, EventArgs e)
        {
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Looked up on each click rather than cached like the other storyboards.
            Storyboard sb = (Storyboard)this.Resources["SmallNow"];
            sb.Begin();
        }

        /// <summary>
        /// True is normal size and false is compact. It selects the entrance animation in
        /// ShowTheApp.
        /// </summary>
        bool NormalAndMin = true;

        private void MnBtn_Click(object sender, MouseButtonEventArgs e)
        {
            // The button text shows the mode the next click switches to: "N" while compact, "M"
            // while normal.
            if (NormalAndMin == true)
            {
                MinSize.Begin();
                MNBtn.Content = "N";
                NormalAndMin = false;
            }
            else
            {
                NormalSize.Begin();
                MNBtn.Content = "M";
                NormalAndMin = true;
            }
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // Reloads the history list after an animation finishes.
            historyConfig.Read(historyListBox);
        }

        private void MNBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            MNBtn.Foreground = new SolidColorBrush(Colors.Gainsboro);
        }

        private void MNBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            MNBtn.Foreground = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Environment.Exit ends the process as soon as the fade-out finishes, without going
        /// through the window closing path, so the tray icon is disposed first.
        /// </summary>
        private void Storyboard_Completed_Close(object sender, EventArgs e)
        {
            notify.Dispose();
            Environment.Exit(Environment.ExitCode);
        }

        private void Storyboard_Completed_Hide(object sender, EventArgs e)
        {
            // Runs after the hide animation; taskbar presence was already removed in HiddenTheApp.
            Visibility = System.Windows.Visibility.Hidden;
            Hide();
        }

        //主题设置窗口
        private void ThemeItem_Click(object sender, RoutedEventArgs e)
        {
            // Opened modally with this window and the history list so it can restyle both.
            ThemeSetting tsetting = new ThemeSetting(this, historyListBox);
            tsetting.ShowDialog();
        }
        //主题设置窗口结束

        #region 热键
        void CtrlKey(System.Windows.Controls.MenuItem menuKey)
        {
            // 创建一个包含所有可选菜单项的列表
            List<System.Windows.Controls.MenuItem> menuItems = new List<System.Windows.Controls.MenuItem>
            {
                CtrlAndZ,
                CtrlAndSpace,
                CtrlAndS
            };

            // 找到传入的 MenuItem，将其从列表中移除
            for (int i = 0; i < menuItems.Count; i++)
            {
                // menuKey is one of the three items, so at most one entry is removed and the
                // remaining ones are unchecked below.
                if (menuItems[i] == menuKey)
                {
                    menuItems.RemoveAt(i);
                }
            }

            // 取消选中列表中所有的菜单项
            foreach (var item in menuItems)
            {
                item.IsChecked = false;
            }

            // 选中传入的 MenuItem
            menuKey.IsChecked = true;

            // The control's Name is stored, and it must match the case labels in
            // OnSourceInitialized and MainForm_Loaded, such as "CtrlAndSpace".
            Properties.Settings.Default.KeyName = menuKey.Name;
            Properties.Settings.Default.Save();
            System.Windows.MessageBox.Show("请重新启动软件已激活修改的热键。", "重启软件提示：", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // The hotkey is registered only at startup, so the app exits after saving and the new
            // key works on the next launch.
            ExitCode();
        }
        private void CtrlAndZ_Click(object sender, RoutedEventArgs e)
        {
            CtrlKey(CtrlAndZ);
        }

        private void CtrlAndSpace_Click(object sender, RoutedEventArgs e)
        {
            CtrlKey(CtrlAndSpace);
        }

        private void CtrlAndS_Click(object sender, RoutedEventArgs e)
        {
            CtrlKey(CtrlAndS);
        }
        #endregion
    }
}
