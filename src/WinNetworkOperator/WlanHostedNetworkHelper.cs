/*
 * Controls the Windows mobile hotspot through one lazily created tethering manager that is shared
 * across the process and tied to a connection profile. Every public method reads the manager
 * through the property, so the first call creates it, and FreeWiFiMemory drops it so the next call
 * rebuilds it from the current profile. Start configures the access point and then starts
 * tethering, while stop keeps stopping until the state settles. Methods log exceptions and return
 * null, false or an empty string instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Windows.Networking.Connectivity;
using Windows.Networking.NetworkOperators;

namespace WinNetworkOperator
{
    public class WlanHostedNetworkHelper
    {
        /// <summary>
        /// Cache behind the property; null means not yet created, no profile was found, or it was
        /// cleared by FreeWiFiMemory.
        /// </summary>
        private static NetworkOperatorTetheringManager _networkOperatorTetheringManager;

        public static NetworkOperatorTetheringManager NetworkOperatorTetheringManager
        {
            get
            {
                // A null manager is not cached as a result, so while no profile exists every later
                // access tries again.
                if (_networkOperatorTetheringManager == null)
                {
                    ConnectionProfile connectionProfile = NetworkInformation.GetInternetConnectionProfile();
                    if (connectionProfile == null)
                    {
                        // With no internet profile, falls back to the first of all known profiles;
                        // with none at all the manager stays null and callers skip their work.
                        connectionProfile = NetworkInformation.GetConnectionProfiles().FirstOrDefault();
                    }
                    if (connectionProfile != null)
                    {
                        _networkOperatorTetheringManager =
                            NetworkOperatorTetheringManager.CreateFromConnectionProfile(connectionProfile);
                    }
                }
                return _networkOperatorTetheringManager;
            }
        }


        /// <summary>
        /// Returns null when there is no manager or any step throws; otherwise returns the start
        /// request's result, whose Status the caller checks.
        /// </summary>
        public static async Task<NetworkOperatorTetheringOperationResult> StartWiFi(string ssid, string pass)
        {
            NetworkOperatorTetheringOperationResult operationResult = null;
            try
            {
                if (NetworkOperatorTetheringManager != null)
                {
                    var config = new NetworkOperatorTetheringAccessPointConfiguration();
                    config.Ssid = ssid;
                    config.Passphrase = pass;


                    // Awaited before starting so tethering comes up with the new SSID and
                    // passphrase.
                    await NetworkOperatorTetheringManager.ConfigureAccessPointAsync(config);
                    operationResult = await NetworkOperatorTetheringManager.StartTetheringAsync();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo 开启wifi热点发生异常，异常原因：{ex.Message}");
            }

            return operationResult;
        }

        public static async Task<NetworkOperatorTetheringOperationResult> StopWiFi()
        {
            // Stays null when tethering was already off, so the result alone does not tell
            // "nothing to stop" from a failure.
            NetworkOperatorTetheringOperationResult operationResult = null;
            try
            {
                if (NetworkOperatorTetheringManager != null)
                {
                    // Only an On hotspot is stopped here; Off or InTransition go straight to the
                    // loop below.
                    if (NetworkOperatorTetheringManager.TetheringOperationalState ==
                        TetheringOperationalState.On)
                    {
                        operationResult = await NetworkOperatorTetheringManager.StopTetheringAsync();
                    }

                    // Repeats until the state is neither InTransition nor On, issuing another stop
                    // whenever it reads On, so operationResult ends as the last stop attempt; e.g.
                    // On, stop, InTransition, Off exits with that first result.
                    while (NetworkOperatorTetheringManager.TetheringOperationalState ==
                           TetheringOperationalState.InTransition ||
                           NetworkOperatorTetheringManager.TetheringOperationalState == TetheringOperationalState.On)
                    {
                        if (NetworkOperatorTetheringManager.TetheringOperationalState ==
                            TetheringOperationalState.On)
                        {
                            operationResult = await NetworkOperatorTetheringManager.StopTetheringAsync();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo 停止wifi热点发生异常，异常原因：{ex.Message}");
            }

            return operationResult;
        }

        /// <summary>
        /// True only when the manager exists and reports On; InTransition, Off, no manager or an
        /// exception give false.
        /// </summary>
        public static bool GetWiFiStatus()
        {
            try
            {
                if (NetworkOperatorTetheringManager != null)
                {
                    return NetworkOperatorTetheringManager.TetheringOperationalState ==
                           TetheringOperationalState.On;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo 获取wifi热点状态发生异常，异常原因：{ex.Message}");
            }

            return false;
        }

        public static string GetSsid()
        {
            try
            {
                if (NetworkOperatorTetheringManager != null)
                {
                    return NetworkOperatorTetheringManager.GetCurrentAccessPointConfiguration().Ssid;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo 获取wifi热点ssid发生异常，异常原因：{ex.Message}");
            }

            return "";
        }

        /// <summary>
        /// Dropping the cached manager makes the next property access pick a profile again and
        /// create a new manager.
        /// </summary>
        public static void FreeWiFiMemory()
        {
            if (_networkOperatorTetheringManager != null)
            {
                _networkOperatorTetheringManager = null;
            }
        }
    }
}
