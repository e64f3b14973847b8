// Stand-in for the phone and its OS: the device folder, the installed package, launches, notifications, clipboard and toasts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Host
{
    /// <summary>
    /// Simulates one Android device, kept as the single Current instance, on a folder holding app
    /// files, pictures, preferences, the device id and notification channels. Activity lifecycle
    /// steps run through its UiThread, and the notifications, opened links, toasts and crashes it
    /// records are read by Screen under the same locks.
    /// </summary>
    public sealed class Phone
    {
        static readonly string[] PictureTypes = { ".jpg", ".jpeg", ".png", ".webp", ".gif", ".bmp" };

        readonly NotificationManager notificationManager = new NotificationManager();
        readonly ActivityManager activityManager = new ActivityManager();
        readonly ClipboardManager clipboard = new ClipboardManager();
        (string Name, string VersionName, int VersionCode)? package;

        internal readonly Android.Content.Res.Resources Resources = new Android.Content.Res.Resources();
        internal readonly ContentResolver ContentResolver = new ContentResolver();
        internal readonly PackageManager PackageManager = new PackageManager();
        internal readonly ISharedPreferences Preferences;
        internal readonly List<(int Id, Notification Notification)> Notifications = new List<(int, Notification)>();
        internal readonly List<string> OpenedUris = new List<string>();
        internal readonly List<string> Toasts = new List<string>();
        internal readonly List<string> Crashes = new List<string>();

        Phone(string dir)
        {
            Dir = Path.GetFullPath(dir);
            Directory.CreateDirectory(FilesDir);
            Directory.CreateDirectory(PicturesDir);
            Preferences = new SharedPreferences(Path.Combine(Dir, "shared_prefs.json"));
            Ui = new UiThread(() => (Activity as Xamarin.Forms.Platform.Android.FormsAppCompatActivity)?.SyncPages(), Crash);
            Screen = new Screen(this);
        }

        public static Phone Current { get; private set; }

        public string Dir { get; }
        public string FilesDir => Path.Combine(Dir, "files");
        public string PicturesDir => Path.Combine(Dir, "Pictures");
        public UiThread Ui { get; }
        public Screen Screen { get; }
        public Activity Activity { get; private set; }
        public string Clipboard => clipboard.PrimaryClip?.Text;

        internal bool InForeground => Activity?.Resumed == true;

        // Turns the phone on with its folder (DALDAREX_DEVICE_DIR, else ~/.daldarex-device); a phone already on is shut down.
        public static Phone Boot(string dir = null)
        {
            Current?.Shutdown();
            dir = dir ?? Environment.GetEnvironmentVariable("DALDAREX_DEVICE_DIR");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".daldarex-device");
            Current = new Phone(dir);
            Environment.SetEnvironmentVariable("DALDAREX_DEVICE_DIR", Current.Dir);
            Android.App.Application.Context = new Android.App.Application();
            return Current;
        }

        internal (string Name, string VersionName, int VersionCode) Package => package ?? (package = ReadManifest()).Value;

        static (string, string, int) ReadManifest()
        {
            var file = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            var manifest = XDocument.Load(file).Root;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            return ((string)manifest.Attribute("package"), (string)manifest.Attribute(android + "versionName"),
                (int?)manifest.Attribute(android + "versionCode") ?? 0);
        }

        internal string AndroidId
        {
            get
            {
                var file = Path.Combine(Dir, "android_id");
                if (!File.Exists(file))
                    File.WriteAllText(file, Convert.ToHexString(Guid.NewGuid().ToByteArray(), 0, 8).ToLowerInvariant());
                return File.ReadAllText(file).Trim();
            }
        }

        /// <summary>
        /// Only these three services exist here, and any other name gives null; Android returns a
        /// manager for each system service it defines.
        /// </summary>
        internal Java.Lang.Object GetSystemService(string name) => name switch
        {
            Context.NotificationService => notificationManager,
            Context.ActivityService => activityManager,
            Context.ClipboardService => clipboard,
            _ => null,
        };

        // Starts the activity the intent names, on the main thread, after the work in hand.
        public Activity Launch(Intent intent)
        {
            Ui.Invoke(() => Start(intent));
            Ui.WaitQuiet();
            return Activity;
        }

        // An intent without a component reaches the one other app installed: Twitter takes a sent text and shows it,
        // unless the device folder holds a file named "no-twitter".
        internal void StartActivity(Intent intent)
        {
            if (intent.Component == null)
            {
                if (intent.Package != "com.twitter.android" || intent.Action != Intent.ActionSend || File.Exists(Path.Combine(Dir, "no-twitter")))
                    throw new ActivityNotFoundException(intent);
                Console.WriteLine("Twitter share: " + intent.GetStringExtra(Intent.ExtraText));
                return;
            }
            Ui.Post(_ => Start(intent), null);
        }

        void Start(Intent intent)
        {
            // The current activity is finished before the next one is created, so this phone keeps
            // no back stack. On Android a plain launch only pauses and stops the old activity,
            // which comes back on Back.
            Finish();
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Activity = activity;
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
        }

        internal void Finish()
        {
            var activity = Activity;
            if (activity == null || activity.Finished)
                return;
            if (activity.Resumed)
                activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
        }

        // The gallery covers the activity, then answers with the newest picture in Pictures/ or, with none, Canceled.
        internal void PickImage(Activity activity, int requestCode)
        {
            var newest = new DirectoryInfo(PicturesDir).GetFiles()
                .Where(f => PictureTypes.Contains(f.Extension.ToLowerInvariant()))
                .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            Ui.Post(_ =>
            {
                activity.PerformPause();
                activity.PerformStop();
            }, null);
            Ui.Post(_ =>
            {
                activity.PerformRestart();
                activity.PerformStart();
                if (newest == null)
                    activity.PerformResult(requestCode, Result.Canceled, null);
                else
                    activity.PerformResult(requestCode, Result.Ok, new Intent { Data = Android.Net.Uri.FromFile(newest.FullName) });
                activity.PerformResume();
            }, null);
        }

        // Runs a service callback on a worker thread, as the OS does, and waits until the phone is quiet.
        public void RunService(Action work)
        {
            var worker = new Thread(() =>
            {
                try { work(); }
                catch (Exception e) { Crash(e); }
            });
            worker.Start();
            worker.Join();
            Ui.WaitQuiet();
        }

        internal void AddChannel(string id)
        {
            var file = Path.Combine(Dir, "notification_channels");
            if (!Channels().Contains(id))
                File.AppendAllLines(file, new[] { id });
        }

        string[] Channels()
        {
            var file = Path.Combine(Dir, "notification_channels");
            return File.Exists(file) ? File.ReadAllLines(file) : Array.Empty<string>();
        }

        internal void Post(int id, Notification notification)
        {
            if (!Channels().Contains(notification.ChannelId))
            {
                Console.Error.WriteLine($"NotificationService: No Channel found for pkg={Package.Name}, channelId={notification.ChannelId}");
                return;
            }
            lock (Notifications)
            {
                Notifications.RemoveAll(n => n.Id == id);
                Notifications.Add((id, notification));
            }
        }

        // Taps notification number n (1 = first shown): its intent starts, and an auto-cancel one goes away.
        internal void OpenNotification(int n)
        {
            (int Id, Notification Notification) entry;
            lock (Notifications)
            {
                if (n < 1 || n > Notifications.Count)
                    throw new ArgumentException($"no notification {n}");
                entry = Notifications[n - 1];
                if (entry.Notification.AutoCancel)
                    Notifications.Remove(entry);
            }
            if (entry.Notification.ContentIntent != null)
                StartActivity(entry.Notification.ContentIntent.Intent);
        }

        internal void ShowToast(string text)
        {
            lock (Toasts)
                Toasts.Add(text);
        }

        internal void OpenUri(string uri)
        {
            lock (OpenedUris)
                OpenedUris.Add(uri);
        }

        internal void Crash(Exception e)
        {
            // An uncaught exception is logged and listed here, and the app keeps running; on
            // Android one thrown on the main thread ends the app's process.
            Console.Error.WriteLine("crash: " + e);
            lock (Crashes)
                Crashes.Add($"{e.GetType().Name}: {e.Message}");
        }

        // Pauses and stops the activity (the app sleeps) and stops the main thread.
        public void Shutdown()
        {
            if (Ui.Stopped)
                return;
            try
            {
                Ui.Invoke(Finish);
            }
            finally
            {
                Ui.Stop();
            }
        }
    }
}
