/*
 * Applies one of four named colour themes by writing brushes into a window's resources and into
 * static fields that HistoryConfig reads when it builds list items. CCheck both checks a theme
 * name and, when asked, applies it. Save and ThemeSettingLoaded drive CCheck from the settings
 * window's ComboBox and the stored Theme setting. The statics hold the last applied theme for the
 * whole process, so a theme must be applied before history or favourites are read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ClipboardTool
{
    class ThemeHelper
    {
        /// <summary>
        /// Target of CCheck; only this window's resources are changed.
        /// </summary>
        Window window;
        public static string colorText;
        public static Color theColor;
        public static Brush ThemeFont;
        /// <summary>
        /// The names offered in the ComboBox; each has its own case in CCheck.
        /// </summary>
        private string[] colorlist = new string[] { "蓝海", "灰暗", "黄蜂","白布" };
        public ThemeHelper(Window AppWindow)
        {
            window = AppWindow;
        }
        /// <summary>
        /// Returns the name if it is one of the four themes, and the first theme otherwise. With
        /// ChangeNow it also sets Theme1, Theme2, ThemeFont, ThemeFont2 and ThemeFontHistory on the
        /// window and updates colorText, ThemeFont and theColor. Example: an unknown name with
        /// ChangeNow true returns the first name but changes nothing, because the default case is
        /// empty.
        /// </summary>
        public string CCheck(string CheckText,bool ChangeNow)
        {
            BrushConverter brushConverter = new BrushConverter();
            string returnstr = "蓝海";
            switch (CheckText)
            {
                case "蓝海":
                    returnstr = "蓝海";
                    if (ChangeNow)
                    {
                        window.Resources["Theme1"] = new SolidColorBrush(Colors.Blue);
                        // colorText is kept as a string because HistoryConfig converts it again
                        // for each item it builds.
                        colorText = "#B20097FF";
                        window.Resources["Theme2"] = (Brush)brushConverter.ConvertFromString(colorText);
                        window.Resources["ThemeFont"] = (Brush)brushConverter.ConvertFromString("#FFE0DADA");
                        ThemeFont = (Brush)brushConverter.ConvertFromString("#FFE0DADA");
                        window.Resources["ThemeFont2"] = (Brush)brushConverter.ConvertFromString("#FF000000");
                        theColor = Colors.LightGray;
                        window.Resources["ThemeFontHistory"] = new SolidColorBrush(theColor);
                    }
                    break;
                case "灰暗":
                    returnstr = "灰暗";
                    if (ChangeNow)
                    {
                        window.Resources["Theme1"] = new SolidColorBrush(Colors.Black);
                        colorText = "#994D4F4F";
                        window.Resources["Theme2"] = (Brush)brushConverter.ConvertFromString(colorText);
                        window.Resources["ThemeFont"] = (Brush)brushConverter.ConvertFromString("#FFEAEAEA");
                        ThemeFont = (Brush)brushConverter.ConvertFromString("#FFEAEAEA");
                        window.Resources["ThemeFont2"] = (Brush)brushConverter.ConvertFromString("#FF000000");
                        theColor = Colors.White;
                        window.Resources["ThemeFontHistory"] = new SolidColorBrush(theColor);
                    }
                    break;
                case "黄蜂":
                    returnstr = "黄蜂";
                    if (ChangeNow)
                    {
                        window.Resources["Theme1"] = new SolidColorBrush(Colors.Black);
                        colorText = "#FFFFED35";
                        window.Resources["Theme2"] = (Brush)brushConverter.ConvertFromString(colorText);
                        window.Resources["ThemeFont"] = (Brush)brushConverter.ConvertFromString("#FF000000");
                        ThemeFont = (Brush)brushConverter.ConvertFromString("#FF000000");
                        window.Resources["ThemeFont2"] = (Brush)brushConverter.ConvertFromString("#FF000000");
                        theColor = Colors.Black;
                        window.Resources["ThemeFontHistory"] = new SolidColorBrush(theColor);
                    }
                    break;
                case "白布":
                    returnstr = "白布";
                    if (ChangeNow)
                    {
                        window.Resources["Theme1"] = new SolidColorBrush(Colors.Gray);
                        colorText = "#B2FFFFFF";
                        window.Resources["Theme2"] = (Brush)brushConverter.ConvertFromString(colorText);
                        window.Resources["ThemeFont"] = new SolidColorBrush(Colors.Black);
                        ThemeFont = new SolidColorBrush(Colors.Black);
                        window.Resources["ThemeFont2"] = new SolidColorBrush(Colors.Black);
                        theColor = Colors.Black;
                        window.Resources["ThemeFontHistory"] = new SolidColorBrush(theColor);
                    }
                    break;
                default:
                    break;
            }

            return returnstr;
        }
        /// <summary>
        /// Applies the ComboBox text to the main window, stores the name CCheck returns, and
        /// applies the stored theme to the settings window too. It then rebuilds the history
        /// ListBox so its items take the new static colours; Read must come after CCheck has
        /// updated those statics. SelectedItem is only checked for null; the text is what gets
        /// applied.
        /// </summary>
        public void Save(ref ComboBox ThemeList, Window ThemeSetting, ref ListBox listBox)
        {
            if (ThemeList.SelectedItem != null)
            {
                Properties.Settings.Default.Theme = CCheck(ThemeList.Text,true);
                Properties.Settings.Default.Save();
                ThemeHelper themeHelper = new ThemeHelper(ThemeSetting);
                themeHelper.CCheck(Properties.Settings.Default.Theme,true);
                HistoryConfig historyConfig = new HistoryConfig();
                historyConfig.Read(listBox);
                MessageBox.Show("主题已保存。", "保存成功：", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show("主题不能为空！", "无法保存：", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Fills the ComboBox and shows the stored theme with ChangeNow false, so the main window
        /// is not touched, then paints the settings window with that theme.
        /// </summary>
        public void ThemeSettingLoaded(ref ComboBox ThemeList,Window ThemeSettingWindow)
        {
            ThemeList.Items.Clear();
            foreach(string item in colorlist){ThemeList.Items.Add(item);}
            ThemeList.Text = CCheck(Properties.Settings.Default.Theme,false);
            ThemeHelper themeHelper = new ThemeHelper(ThemeSettingWindow);
            themeHelper.CCheck(Properties.Settings.Default.Theme,true);
        }
    }
}
