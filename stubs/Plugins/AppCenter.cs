// Stand-in for Microsoft App Center: Start accepts the secret, crashes are written to stderr.
using System;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services) { }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception) => Console.Error.WriteLine("TrackError: " + exception);
    }
}
