// Stand-in for the Xamarin.Essentials members the app calls, on a device with no location fix.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        // The device is offline while its folder holds a file named "offline".
        public static NetworkAccess NetworkAccess =>
            File.Exists(Path.Combine(Environment.GetEnvironmentVariable("DALDAREX_DEVICE_DIR") ?? "", "offline"))
                ? NetworkAccess.None : NetworkAccess.Internet;
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }

    public class GeolocationRequest
    {
        /// <summary>
        /// Ignores accuracy and timeout, unlike the library.
        /// </summary>
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout) { }
    }

    public class Location
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class Placemark
    {
        public string PostalCode { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>
        /// Always null; the library gives null only without a location.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult<Location>(null);
    }

    public static class Geocoding
    {
        /// <summary>
        /// Null instead of the library's placemark sequence.
        /// </summary>
        public static Task<IEnumerable<Placemark>> GetPlacemarksAsync(double latitude, double longitude) =>
            Task.FromResult<IEnumerable<Placemark>>(null);
    }

    public class FeatureNotSupportedException : NotSupportedException { }
    public class FeatureNotEnabledException : InvalidOperationException { }
    public class PermissionException : UnauthorizedAccessException { }
}
