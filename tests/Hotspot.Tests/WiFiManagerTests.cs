using Windows.Networking.Connectivity;
using Windows.Networking.NetworkOperators;
using welleDex;
using WinNetworkOperator;
using Xunit;

// The hotspot and the cached manager are static, so the tests must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hotspot.Tests
{
    public class WiFiManagerTests
    {
        private readonly WiFiManager _wiFiManager = new WiFiManager();

        public WiFiManagerTests()
        {
            NetworkInformation.Reset();
            NetworkOperatorTetheringManager.Reset();
            _wiFiManager.FreeWiFiMemory();
        }

        /// <summary>
        /// Removes both the internet profile and every listed profile, the case where start and
        /// status are expected to fail.
        /// </summary>
        private static void RemoveAllProfiles()
        {
            NetworkInformation.InternetConnectionProfile = null;
            NetworkInformation.ConnectionProfiles.Clear();
        }

        [Fact]
        public void StartShareWiFiConfiguresAndStartsTheHotspot()
        {
            Assert.True(_wiFiManager.StartShareWiFi("Lab-AP", "secret123"));

            Assert.True(WiFiManager.GetWiFiStatus());
            Assert.Equal("secret123",
                WlanHostedNetworkHelper.NetworkOperatorTetheringManager.GetCurrentAccessPointConfiguration().Passphrase);
        }

        [Fact]
        public void StopShareWiFiStopsTheHotspot()
        {
            _wiFiManager.StartShareWiFi("Lab-AP", "secret123");

            Assert.True(_wiFiManager.StopShareWiFi());
            Assert.False(WiFiManager.GetWiFiStatus());
            // Stopping a hotspot that is already off still returns true.
            Assert.True(_wiFiManager.StopShareWiFi());
        }

        [Fact]
        public void GetWiFiStatusTellsWhetherTheHotspotIsOn()
        {
            Assert.False(WiFiManager.GetWiFiStatus());
            _wiFiManager.StartShareWiFi("Lab-AP", "secret123");
            Assert.True(WiFiManager.GetWiFiStatus());
        }

        [Fact]
        public void GetSsidReadsTheConfiguredSsidEvenWhenStopped()
        {
            Assert.Equal("", _wiFiManager.GetSsid());
            _wiFiManager.StartShareWiFi("Lab-AP", "secret123");
            _wiFiManager.StopShareWiFi();

            Assert.Equal("Lab-AP", _wiFiManager.GetSsid());
        }

        [Fact]
        public void FreeWiFiMemoryDropsTheCachedManager()
        {
            _wiFiManager.StartShareWiFi("Lab-AP", "secret123");
            RemoveAllProfiles();
            // Still true with no profiles left, so the status comes from the manager cached at
            // start.
            Assert.True(WiFiManager.GetWiFiStatus());

            _wiFiManager.FreeWiFiMemory();

            Assert.False(WiFiManager.GetWiFiStatus());
        }

        [Fact]
        public void RejectedPassphraseGivesFalseAndLeavesTheHotspotOff()
        {
            Assert.False(_wiFiManager.StartShareWiFi("Lab-AP", "short"));

            Assert.False(WiFiManager.GetWiFiStatus());
            Assert.Equal("", _wiFiManager.GetSsid());
        }

        [Fact]
        public void NoConnectionProfileGivesFalseAndEmptySsid()
        {
            RemoveAllProfiles();

            Assert.False(_wiFiManager.StartShareWiFi("Lab-AP", "secret123"));
            Assert.False(WiFiManager.GetWiFiStatus());
            Assert.Equal("", _wiFiManager.GetSsid());
        }

        [Fact]
        public void WithoutInternetProfileAnotherProfileIsUsed()
        {
            // Only the internet profile is cleared; the list keeps the one profile Reset put
            // there, and start succeeds from it.
            NetworkInformation.InternetConnectionProfile = null;

            Assert.True(_wiFiManager.StartShareWiFi("Lab-AP", "secret123"));
            Assert.True(WiFiManager.GetWiFiStatus());
        }
    }
}
