// Stand-in for Mono.Android's location types: no GPS receiver underneath, the host's calls
// (marked) play it; Geocoder looks its addresses up in places.txt.
using System.Globalization;
using Android.Content;

namespace Android.Locations
{
    public interface ILocationListener
    {
        void OnLocationChanged(Location location);

        void OnProviderDisabled(string provider);

        void OnProviderEnabled(string provider);
    }

    public enum Availability
    {
    }

    public enum GpsEvent
    {
        Started,
        Stopped,
        FirstFix,
        SatelliteStatus
    }

    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }
    }

    public class GpsSatellite : Java.Lang.Object
    {
        readonly bool usedInFix;

        // Host side: a satellite in view, used in the fix or not.
        public GpsSatellite(bool usedInFix) => this.usedInFix = usedInFix;

        public bool UsedInFix() => usedInFix;
    }

    public class GpsStatus : Java.Lang.Object
    {
        public interface IListener
        {
            void OnGpsStatusChanged(GpsEvent e);
        }

        // Host side: the satellites in view, as the receiver lists them.
        public List<GpsSatellite> InView { get; } = new();

        public Java.Lang.IIterable Satellites => new Java.Util.JavaList(InView);

        // The setters are the host's.
        public int MaxSatellites { get; set; } = 255;

        public int TimeToFirstFix { get; set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        readonly Dictionary<ILocationListener, string> listeners = new();
        readonly HashSet<GpsStatus.IListener> statusListeners = new();
        readonly HashSet<string> disabled = new();
        readonly GpsStatus status = new();

        public bool IsProviderEnabled(string provider) => !disabled.Contains(provider);

        /// <summary>
        /// This stub ignores minTimeMs and minDistanceM and passes on every fix, unlike Android,
        /// which throttles updates by them.
        /// </summary>
        public void RequestLocationUpdates(string provider, long minTimeMs, float minDistanceM, ILocationListener listener) => listeners[listener] = provider;

        public void RemoveUpdates(ILocationListener listener) => listeners.Remove(listener);

        public void AddGpsStatusListener(GpsStatus.IListener listener) => statusListeners.Add(listener);

        public void RemoveGpsStatusListener(GpsStatus.IListener listener) => statusListeners.Remove(listener);

        /// <summary>
        /// The argument is ignored and the manager's one shared status comes back for the host to
        /// edit in place; Android instead fills the status passed in, or a new one when it is null.
        /// </summary>
        public GpsStatus GetGpsStatus(GpsStatus status) => this.status;

        // Host side: the provider switched on or off, a fix from it, and the receiver's events.
        public void SetTestProviderEnabled(string provider, bool enabled)
        {
            // Any provider name is accepted here without a test provider being added first, unlike
            // Android, which throws IllegalArgumentException for a provider it doesn't know.
            if (enabled)
                disabled.Remove(provider);
            else
                disabled.Add(provider);
            foreach (var listener in ListenersOf(provider))
            {
                if (enabled)
                    listener.OnProviderEnabled(provider);
                else
                    listener.OnProviderDisabled(provider);
            }
        }

        public void SetTestProviderLocation(string provider, Location location)
        {
            if (IsProviderEnabled(provider))
                foreach (var listener in ListenersOf(provider))
                    listener.OnLocationChanged(location);
        }

        public void SendGpsEvent(GpsEvent e)
        {
            foreach (var listener in statusListeners.ToList())
                listener.OnGpsStatusChanged(e);
        }

        List<ILocationListener> ListenersOf(string provider) => listeners.Where(p => p.Value == provider).Select(p => p.Key).ToList();
    }

    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context)
        {
        }

        // The places within 1 km of the point, nearest first; each line of places.txt is
        // latitude|longitude|address line|address line...
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults)
        {
            IList<Address> found = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "places.txt"))
                .Select(line => line.Split('|'))
                .Select(f => (metres: Distance(latitude, longitude, Number(f[0]), Number(f[1])), lines: f[2..]))
                .Where(place => place.metres <= 1000)
                .OrderBy(place => place.metres)
                .Take(maxResults)
                .Select(place => new Address(place.lines))
                .ToList();
            return Task.FromResult(found);
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        // Great-circle distance in metres, on a sphere of the earth's mean radius.
        static double Distance(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double radians = Math.PI / 180;
            double a = Math.Pow(Math.Sin((latitude2 - latitude1) * radians / 2), 2)
                + Math.Cos(latitude1 * radians) * Math.Cos(latitude2 * radians)
                * Math.Pow(Math.Sin((longitude2 - longitude1) * radians / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
        }
    }

    public class Address : Java.Lang.Object
    {
        readonly string[] lines;

        internal Address(string[] lines) => this.lines = lines;

        public int MaxAddressLineIndex => lines.Length - 1;

        public string GetAddressLine(int index) => lines[index];
    }
}
