/*
 * Round-trips the real value under the current user's Run key. Switching on must write the quoted
 * executable path followed by -s. Switching off is done twice, so a delete of a missing value must
 * not throw, and no value may be left.
 */
using AppAutoStart;
using Microsoft.Win32;
using Xunit;

namespace ClipboardTool.Tests
{
    public class AutoStartShotcutTests
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void SwitchingOnWritesTheRunValueAndSwitchingOffRemovesIt()
        {
            AutoStartShotcut asc = new AutoStartShotcut();
            asc.SetMeAutoStart(true);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                string value = (string)key.GetValue("ClipboardTool");
                Assert.StartsWith("\"", value);
                Assert.EndsWith("\" -s", value);
            }
            asc.SetMeAutoStart(false);
            // Switching off twice is not an error.
            asc.SetMeAutoStart(false);
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
            {
                // GetValue returns null for a name that is absent.
                Assert.Null(key.GetValue("ClipboardTool"));
            }
        }
    }
}
