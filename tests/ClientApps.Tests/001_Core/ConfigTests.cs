/*
 * Checks ConfigManager.UpdateConfigFromFolder on an ApplicationSettingsBase subclass. With the
 * type's full name as the section, Interval becomes 250. With an unknown section, a message box
 * with the missing-section text is caught by ModalCloser, and the value saved just before stays
 * 10.
 */
using System.Configuration;
using System.Threading;
using Xunit;
using ZenroTo.Core.Configs;

namespace ClientApps.Tests.Core
{
    public sealed class TestSettings : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("10")]
        public int Interval { get { return (int)this["Interval"]; } set { this["Interval"] = value; } }
    }

    public class ConfigTests
    {
        [Fact]
        public void UpdateConfigFromFolder_CopiesUserSettingsOfAssemblyConfig()
        {
            CoreTests.InitLogging();
            var settings = new TestSettings();
            settings.Interval = 10;
            ConfigManager.UpdateConfigFromFolder(settings, typeof(TestSettings).FullName, typeof(TestSettings).Assembly);
            Assert.Equal(250, settings.Interval);

            settings.Interval = 10;
            settings.Save();
            using (var boxes = new ModalCloser())
            {
                ConfigManager.UpdateConfigFromFolder(settings, "NoSuchSection", typeof(TestSettings).Assembly);
                // Waits at most about five seconds, 50 polls of 100 ms, for a box text mentioning
                // userSettings.
                for (int i = 0; i < 50 && !boxes.All.Contains("userSettings"); i++) Thread.Sleep(100);
                Assert.Contains("Cann't find 'userSettings' section", boxes.All);
            }
            Assert.Equal(10, settings.Interval);
        }
    }
}
