/*
 * Checks ConfigSettings against the config file in the application folder. Values are read, stored
 * trimmed, and added for a new key only when asked, and SaveSettings writes them to
 * VMPLICMF.exe.config. A folder with no config file reads every key as empty but still accepts new
 * keys.
 */
using System.Xml;
using System.IO;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class ConfigSettingsTests
    {
        public ConfigSettingsTests()
        {
            TestSettings.Reset();
        }

        [Fact]
        public void ValuesAreReadSetCreatedAndSaved()
        {
            Assert.Equal("MagicApps", ConfigSettings.GetValue("ApplicationFolder"));

            // The value is stored trimmed, so "  MagicApps2  " reads back as "MagicApps2".
            Assert.True(ConfigSettings.SetValue("ApplicationFolder", "  MagicApps2  "));
            Assert.Equal("MagicApps2", ConfigSettings.GetValue("ApplicationFolder"));

            // SetValue returns true even for a key the file lacks, yet without the third argument
            // the key is not added, so GetValue gives "" rather than null.
            Assert.True(ConfigSettings.SetValue("LastBackup", "2026-12-01"));
            Assert.Equal("", ConfigSettings.GetValue("LastBackup"));
            Assert.True(ConfigSettings.SetValue("LastBackup", "2026-12-01", true));
            Assert.Equal("2026-12-01", ConfigSettings.GetValue("LastBackup"));

            Assert.True(ConfigSettings.SaveSettings());
            XmlDocument saved = new XmlDocument();
            // The saved file is read back with XmlDocument, so this checks what was written to
            // disk and not only what is held in memory.
            saved.Load(Path.Combine(TestSettings.AppFolder, "VMPLICMF.exe.config"));
            Assert.Equal("MagicApps2", saved.SelectSingleNode("/configuration/appSettings/add[@key='ApplicationFolder']/@value").Value);
            Assert.Equal("2026-12-01", saved.SelectSingleNode("/configuration/appSettings/add[@key='LastBackup']/@value").Value);
        }

        [Fact]
        public void AMissingConfigFileReadsEmptyAndTakesNewKeys()
        {
            string emptyFolder = Path.Combine(TestSettings.AppFolder, "NoConfig");
            Directory.CreateDirectory(emptyFolder);
            TestSettings.Set("ApplicationFolder", emptyFolder);
            try
            {
                // ConfigSettings loads its file in its static initializer, so the initializer is
                // invoked again here to make it read from the folder that has no config.
                typeof(ConfigSettings).TypeInitializer.Invoke(null, null);
                Assert.Equal("", ConfigSettings.GetValue("ApplicationFolder"));
                Assert.True(ConfigSettings.SetValue("LastBackup", "2026-12-01", true));
                Assert.Equal("2026-12-01", ConfigSettings.GetValue("LastBackup"));
            }
            finally
            {
                TestSettings.Reset();
                // The initializer runs once more after Reset, so later tests see the original file
                // again.
                typeof(ConfigSettings).TypeInitializer.Invoke(null, null);
            }
        }
    }
}
