// Stand-in for Windows.Networking.NetworkOperators, the tethering API that drives the OS's mobile
// hotspot and the Wi-Fi device and exists only on Windows. It keeps one hotspot for the machine in
// memory, shared by every manager whichever profile it was made from.
using System;
using System.Threading.Tasks;
using Windows.Networking.Connectivity;

namespace Windows.Networking.NetworkOperators
{
    public enum TetheringOperationalState
    {
        Off,
        On,
        InTransition
    }

    public enum TetheringOperationStatus
    {
        Success
    }

    public class NetworkOperatorTetheringAccessPointConfiguration
    {
        public string Ssid { get; set; }

        public string Passphrase { get; set; }
    }

    public class NetworkOperatorTetheringOperationResult
    {
        public TetheringOperationStatus Status { get; internal set; }
    }

    public class NetworkOperatorTetheringManager
    {
        private static TetheringOperationalState _state;
        private static NetworkOperatorTetheringAccessPointConfiguration _configuration;

        static NetworkOperatorTetheringManager()
        {
            Reset();
        }

        /// <summary>
        /// Stand-in only: the hotspot off, with a stored configuration whose SSID is empty.
        /// </summary>
        public static void Reset()
        {
            _state = TetheringOperationalState.Off;
            _configuration = new NetworkOperatorTetheringAccessPointConfiguration { Ssid = "" };
        }

        public static NetworkOperatorTetheringManager CreateFromConnectionProfile(ConnectionProfile profile)
        {
            return new NetworkOperatorTetheringManager();
        }

        public TetheringOperationalState TetheringOperationalState
        {
            get { return _state; }
        }

        public NetworkOperatorTetheringAccessPointConfiguration GetCurrentAccessPointConfiguration()
        {
            return _configuration;
        }

        /// <summary>
        /// Stores the configuration; an empty SSID or a passphrase outside 8 to 63 characters is
        /// rejected and the stored configuration stays as it was.
        /// </summary>
        public Task ConfigureAccessPointAsync(NetworkOperatorTetheringAccessPointConfiguration configuration)
        {
            if (string.IsNullOrEmpty(configuration.Ssid))
            {
                throw new ArgumentException("The SSID must not be empty.", nameof(configuration));
            }
            var length = configuration.Passphrase?.Length ?? 0;
            if (length < 8 || length > 63)
            {
                throw new ArgumentException("The passphrase must have 8 to 63 characters.", nameof(configuration));
            }
            _configuration = configuration;
            return Task.CompletedTask;
        }

        public Task<NetworkOperatorTetheringOperationResult> StartTetheringAsync()
        {
            return SetState(TetheringOperationalState.On);
        }

        public Task<NetworkOperatorTetheringOperationResult> StopTetheringAsync()
        {
            return SetState(TetheringOperationalState.Off);
        }

        private static Task<NetworkOperatorTetheringOperationResult> SetState(TetheringOperationalState state)
        {
            _state = state;
            return Task.FromResult(new NetworkOperatorTetheringOperationResult { Status = TetheringOperationStatus.Success });
        }
    }
}
