/*
 * Checks the defaults of the generated Settings after Reset, then checks that changed values
 * survive Save and Reload. The final Reset puts the shared Default instance back to its defaults
 * for later tests.
 */
using ClipboardTool.Properties;
using Xunit;

namespace ClipboardTool.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void MenuChoicesSurviveAReload()
        {
            Settings settings = Settings.Default;
            settings.Reset();
            // The defaults: a known theme, Ctrl+Z, weekly clearing on and armed.
            Assert.Equal("蓝海", settings.Theme);
            Assert.Equal("CtrlAndZ", settings.KeyName);
            Assert.Equal(0, settings.TimeOfClear);
            Assert.True(settings.CC);

            settings.Theme = "黄蜂";
            settings.KeyName = "CtrlAndS";
            settings.GT = true;
            settings.Save();
            // Reload rereads the persisted values, so the asserts below fail unless Save wrote
            // them.
            settings.Reload();
            Assert.Equal("黄蜂", settings.Theme);
            Assert.Equal("CtrlAndS", settings.KeyName);
            Assert.True(settings.GT);
            settings.Reset();
        }
    }
}
