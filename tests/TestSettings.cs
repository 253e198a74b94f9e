using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Bralerio.Shared;
using Xunit;

// The settings are the process's own: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    /// <summary>
    /// Points the library's settings at a copy of the application folder that the build ships,
    /// made once a run in a temporary folder. Each test class calls Reset in its constructor.
    /// </summary>
    internal static class TestSettings
    {
        internal const string CryptKey = "<encryption-key>";
        internal static readonly string AppFolder = Path.Combine(Path.GetTempPath(), "vmplife-tests-" + Guid.NewGuid().ToString("N"));

        static TestSettings()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MagicApps");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = AppFolder + file.Substring(shipped.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(AppFolder, true);
        }

        internal static void Reset()
        {
            Set("ApplicationFolder", AppFolder);
            Set("ServerFolder", AppFolder + "\\Server");
            Set("ServerApplicationFolder", AppFolder + "\\ServerApp");
            Set("ReportFilePath", AppFolder + "\\");
            Set("ConfigFilePath", AppFolder);
            Set("ResourcePath", "\\Resources");
            Set("AppStyleLibrary", "\\Styles\\AppStyle.isl");
            Set("ApplicationMode", Encrypt("Node"));
            Set("VMPSysPwd", Encrypt("SysPassword"));
            Set("InternetHost", "127.0.0.1");
        }

        /// <summary>
        /// Mono reads the configuration once and RefreshSection does not read it again, so the
        /// tests change the configuration that it keeps; AppSettings is built from it on each read.
        /// A null value removes the key.
        /// </summary>
        internal static void Set(string key, string value)
        {
            Configuration configuration;
            object configSystem;

            ConfigurationManager.GetSection("appSettings"); // loads the configuration on first use
            configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            configuration = (Configuration)configSystem.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(configSystem);
            configuration.AppSettings.Settings.Remove(key);
            if (value != null) configuration.AppSettings.Settings.Add(key, value);
        }

        internal static string Encrypt(string value)
        {
            return new Security().Encrypt256(CryptKey, value);
        }

        internal static string Decrypt(string key, object value)
        {
            return new Security().Decrypt256(key, value.ToString());
        }
    }
}
