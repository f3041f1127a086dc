using System.Diagnostics;
using Microsoft.Win32;

namespace AppAutoStart
{
    /// <summary>
    /// Turns starting at logon on and off through the current user's Run key; the program then
    /// starts with -s, hidden in the tray.
    /// </summary>
    class AutoStartShotcut
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string ValueName = "ClipboardTool";

        public void SetMeAutoStart(bool onOff)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                if (onOff)
                {
                    key.SetValue(ValueName, "\"" + Process.GetCurrentProcess().MainModule.FileName + "\" -s");
                }
                else
                {
                    // Removing an absent value is not an error.
                    key.DeleteValue(ValueName, false);
                }
            }
        }
    }
}
