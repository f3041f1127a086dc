/*
 * Holds the fixed texts for the about and help dialogs: a short message, a title and a description
 * of several paragraphs. Each is a private field that its getter returns unchanged, and the class
 * keeps no other state, so every instance gives the same strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ClipboardTool
{
    class AppInfo
    {
        private string AboutMessage = "为学习与方便而诞生，还有折腾。Make By Privirex";
        private string AboutTitle = "关于ClipboardTool: v2.5.1.2";
        /// <summary>
        /// Each topic ends with two Environment.NewLine values, so it shows as its own paragraph
        /// with a blank line before the next, using the platform's line break.
        /// </summary>
        private string Description = "软件会记录你的剪贴记录和时间。软件默认每个星期日清理剪贴记录。" + Environment.NewLine + Environment.NewLine
                                  + "界面：右上角第一个按钮是最小化到系统托盘，第二个是关闭软件，上面中间的'=='左键按着以移动软件。双击软件名称处将会顶置软件。" + Environment.NewLine + Environment.NewLine
                                  + "菜单：开关开机自启，'记录时间'开启则记录剪贴时间，反之不记录。" + Environment.NewLine + Environment.NewLine
                                  + "清理：软件默认每个星期日启动时清理剪贴记录，你也可以点击'立即清理'按钮马上清理。" + Environment.NewLine + Environment.NewLine
                                  + "帮助：打开说明，查看关于软件信息。" + Environment.NewLine + Environment.NewLine
                                  + "热键：用来唤出/最小化软件和收藏文本。默认Ctrl + Z 唤出/最小化到系统托盘，可在菜单中更改，更改后重启生效。" + Environment.NewLine + Environment.NewLine
                                  + "收藏：复制文本后的1.5秒内点击你设置的热键如Ctrl + Z 将收藏文本，当软件确认是收藏文本操作后只收藏不唤出软件。" + Environment.NewLine + Environment.NewLine
                                  + "特别说明：本软件在www.52pojie.cn上由TalriLix发布。";

        public string GetMessage()
        {
            return AboutMessage;
        }

        public string GetTitle()
        {
            return AboutTitle;
        }

        public string GetDescription()
        {
            return Description;
        }
    }
}
