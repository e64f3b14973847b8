// Stand-in for Mono.Android's Android.App: activities, services, notifications and the process list.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    public enum Result { Canceled = 0, Ok = -1 }

    public class Application : ContextWrapper
    {
        public static Context Context { get; internal set; }
    }

    public class Service : ContextWrapper { }

    public class Activity : ContextWrapper
    {
        public Intent Intent { get; internal set; }
        public Application Application => (Application)Application.Context;
        internal bool Resumed, Finished;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        internal virtual bool OnBackPressed() => false;

        internal void PerformCreate() => OnCreate(null);
        internal void PerformStart() => OnStart();
        internal void PerformRestart() => OnRestart();
        internal void PerformResume() { OnResume(); Resumed = true; }
        internal void PerformPause() { Resumed = false; OnPause(); }
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() { Finished = true; OnDestroy(); }
        internal void PerformResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        // The gallery is the one app on this device: an image pick answers with the newest picture.
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            // Any other intent throws here. On Android, an intent goes to whichever installed
            // activity matches it.
            if (intent.Action != Intent.ActionGetContent || intent.Type?.StartsWith("image/") != true)
                throw new ActivityNotFoundException(intent);
            Phone.Current.PickImage(this, requestCode);
        }
    }

    public enum NotificationImportance { Default = 3 }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The importance argument is dropped in this stub. Android's NotificationChannel stores it
        /// and applies it to the channel's notifications.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public string Description { get; set; }
    }

    public class Notification : Java.Lang.Object
    {
        internal string ChannelId, Title, Text;
        internal int SmallIcon;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;
    }

    public class NotificationManager : Java.Lang.Object
    {
        public void CreateNotificationChannel(NotificationChannel channel) => Phone.Current.AddChannel(channel.Id);

        public void Notify(int id, Notification notification) => Phone.Current.Post(id, notification);
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000 }

    public class PendingIntent : Java.Lang.Object
    {
        internal readonly Intent Intent;

        PendingIntent(Intent intent) => Intent = intent;

        /// <summary>
        /// Context, requestCode and flags are ignored here. On Android, the request code and flags
        /// such as OneShot affect which PendingIntent is returned and how it behaves.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(intent);
    }

    public enum Importance { Foreground = 100, Cached = 400 }

    public class ActivityManager : Java.Lang.Object
    {
        public IList<RunningAppProcessInfo> RunningAppProcesses => new[]
        {
            new RunningAppProcessInfo
            {
                ProcessName = Application.Context.PackageName,
                Importance = Phone.Current.InForeground ? Importance.Foreground : Importance.Cached,
            },
        };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public Importance Importance { get; internal set; }
            public string ProcessName { get; internal set; }
        }
    }
}
