/*
 * Checks that IsConnectedToInternet depends on reaching the InternetHost setting, and that
 * WebReply gives a resource's text, or null once the resource is gone.
 */
using System;
using System.IO;
using Xunit;

namespace Bralerio.Shared.VMGold.VMPLife.Tests
{
    public class InternetTests
    {
        public InternetTests()
        {
            TestSettings.Reset();
        }

        [Fact]
        public void IsConnectedToInternetPingsTheSettingsHost()
        {
            // This passes only where the default host can be reached from the test machine.
            Assert.True(Internet.IsConnectedToInternet());
            // The .invalid top-level name is reserved and never resolves.
            TestSettings.Set("InternetHost", "no-such-host.invalid");
            Assert.False(Internet.IsConnectedToInternet());
        }

        [Fact]
        public void WebReplyGivesTheTextOrNull()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "NAV 12.5");
            try
            {
                // A file: URI lets WebReply be checked without a network.
                Assert.Equal("NAV 12.5", Internet.WebReply(new Uri(path).AbsoluteUri));
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Null(Internet.WebReply(new Uri(path).AbsoluteUri));
        }
    }
}
