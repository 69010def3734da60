// Stand-in for Windows.Networking.Connectivity, which reads the machine's network connection profiles
// and exists only on Windows. The profiles are kept in memory: by default one, which is also the
// internet profile; a test may empty the list or set the internet profile to null.
using System.Collections.Generic;

namespace Windows.Networking.Connectivity
{
    public class ConnectionProfile
    {
    }

    public static class NetworkInformation
    {
        public static List<ConnectionProfile> ConnectionProfiles { get; set; }

        public static ConnectionProfile InternetConnectionProfile { get; set; }

        static NetworkInformation()
        {
            Reset();
        }

        /// <summary>
        /// Stand-in only: back to one profile, which is also the internet profile.
        /// </summary>
        public static void Reset()
        {
            InternetConnectionProfile = new ConnectionProfile();
            ConnectionProfiles = new List<ConnectionProfile> { InternetConnectionProfile };
        }

        public static ConnectionProfile GetInternetConnectionProfile()
        {
            return InternetConnectionProfile;
        }

        public static IReadOnlyList<ConnectionProfile> GetConnectionProfiles()
        {
            return ConnectionProfiles;
        }
    }
}
