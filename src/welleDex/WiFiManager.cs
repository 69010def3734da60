/*
 * Wraps the hotspot helper as synchronous calls that return plain values. Each method blocks on
 * the helper's task through Result and turns the tethering outcome into a bool or string. Any
 * exception is logged, and the method returns false or an empty string.
 */
using System;
using System.Diagnostics;
using Windows.Networking.NetworkOperators;
using WinNetworkOperator;

namespace welleDex
{
    public class WiFiManager
    {
        /// <summary>
        /// True only when a start result came back with status Success; a missing manager or a
        /// helper exception (both give a null result) or any other status gives false.
        /// </summary>
        public bool StartShareWiFi(string ssid, string pass)
        {
            try
            {
                Trace.WriteLine("wifiInfo c# StartWiFi...");
                var operationTask = WlanHostedNetworkHelper.StartWiFi(ssid, pass);

                return operationTask.Result != null &&
                       operationTask.Result.Status ==
                       TetheringOperationStatus.Success;
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo c# StartShareWiFi出错，出错原因：{ex.Message}");
            }

            return false;
        }

        public bool StopShareWiFi()
        {
            try
            {
                // Blocking on Result waits for the helper's stop loop to finish, so the status
                // check below sees the settled state.
                var operationTask = WlanHostedNetworkHelper.StopWiFi();

                // Tethering that was already off yields a null result; it counts as stopped when a
                // manager exists and the hotspot is off.
                return operationTask.Result != null ? operationTask.Result.Status ==
                       TetheringOperationStatus.Success
                    : WlanHostedNetworkHelper.NetworkOperatorTetheringManager != null && !GetWiFiStatus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo c# StopShareWiFi出错，出错原因：{ex.Message}");
            }

            return false;

        }

        /// <summary>
        /// Static, so StopShareWiFi and other callers can use it without an instance; it passes
        /// through the helper's answer, which is false when no manager exists.
        /// </summary>
        public static bool GetWiFiStatus()
        {
            try
            {
                return WlanHostedNetworkHelper.GetWiFiStatus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo c# GetWiFiStatus出错，出错原因：{ex.Message}");
            }

            return false;
        }

        public string GetSsid()
        {
            try
            {
                return WlanHostedNetworkHelper.GetSsid();
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo c# GetSsid出错，出错原因：{ex.Message}");
            }

            return "";
        }

        /// <summary>
        /// After this, the next hotspot call creates a new tethering manager from the current
        /// connection profile.
        /// </summary>
        public void FreeWiFiMemory()
        {
            try
            {
                WlanHostedNetworkHelper.FreeWiFiMemory();
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"wifiInfo c# FreeWiFiMemory出错，出错原因：{ex.Message}");
            }
        }
    }
}
