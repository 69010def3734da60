/*
 * Runs the hotspot library once from the command line: starts sharing with the given SSID and
 * passphrase, prints status and SSID, stops, prints status again, then frees the library's memory.
 * Each result is printed right after its call.
 */
using System;
using System.Diagnostics;
using welleDex;

namespace HotspotExample
{
    /// <summary>
    /// Drives WiFiManager once through its calls: dotnet run --project examples/HotspotExample -- SSID PASSPHRASE
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Any argument count other than two (SSID, then passphrase) prints usage and exits
            // with code 1.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: HotspotExample SSID PASSPHRASE");
                return 1;
            }

            // Shows the library's own log lines.
            Trace.Listeners.Add(new ConsoleTraceListener());

            var wiFiManager = new WiFiManager();
            Console.WriteLine($"StartShareWiFi: {wiFiManager.StartShareWiFi(args[0], args[1])}");
            Console.WriteLine($"GetWiFiStatus: {WiFiManager.GetWiFiStatus()}");
            Console.WriteLine($"GetSsid: {wiFiManager.GetSsid()}");
            Console.WriteLine($"StopShareWiFi: {wiFiManager.StopShareWiFi()}");
            Console.WriteLine($"GetWiFiStatus: {WiFiManager.GetWiFiStatus()}");
            wiFiManager.FreeWiFiMemory();
            Console.WriteLine("FreeWiFiMemory: done");
            return 0;
        }
    }
}
