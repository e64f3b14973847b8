// Stand-in for the Android parts of Plugin.CurrentActivity, Plugin.Permissions, Plugin.FacebookClient, FFImageLoading, ImageCircle and Xamarin.Essentials.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }

    sealed class CurrentActivityImplementation : ICurrentActivity
    {
        public Activity Activity { get; private set; }

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}

namespace Plugin.Permissions
{
    // Nothing on this device asks through the plugin, so no request waits for a result.
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}

namespace Plugin.FacebookClient
{
    // The share service (stubs/Plugins) answers at once, so no activity result is ever Facebook's.
    public static class FacebookClientManager
    {
        public static void Initialize(Activity activity) { }

        public static void OnActivityResult(int requestCode, Result resultCode, Intent intent) { }
    }
}

namespace FFImageLoading.Forms.Platform
{
    // The screen shows CachedImage as any Image, so there is no renderer to register.
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer) { }
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public static class ImageCircleRenderer
    {
        public static void Init() { }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle) { }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
