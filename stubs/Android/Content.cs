// Stand-in for Mono.Android's Android.Content: contexts, intents, preferences, the content resolver and the clipboard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.Database;
using Android.Host;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ActivityService = "activity";
        public const string ClipboardService = "clipboard";

        public virtual Android.Content.Res.Resources Resources => Phone.Current.Resources;
        public ContentResolver ContentResolver => Phone.Current.ContentResolver;
        public Context ApplicationContext => Android.App.Application.Context;
        public string PackageName => Phone.Current.Package.Name;
        public Android.Content.PM.PackageManager PackageManager => Phone.Current.PackageManager;
        public Java.IO.File FilesDir => new Java.IO.File(Phone.Current.FilesDir);

        public Java.Lang.Object GetSystemService(string name) => Phone.Current.GetSystemService(name);

        public void StartActivity(Intent intent) => Phone.Current.StartActivity(intent);
    }

    public class ContextWrapper : Context { }

    public class ActivityNotFoundException : Exception
    {
        internal ActivityNotFoundException(Intent intent)
            : base($"No Activity found to handle Intent {{ act={intent.Action} pkg={intent.Package} typ={intent.Type} }}") { }
    }

    [Flags]
    public enum ActivityFlags { ClearTop = 0x04000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        internal readonly Type Component;
        internal ActivityFlags Flags;

        public Intent() { }

        public Intent(string action) => Action = action;

        public Intent(Context packageContext, Type type) => Component = type;

        public string Action { get; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public Android.Net.Uri Data { get; internal set; }
        public Bundle Extras => extras.Count == 0 ? null : new Bundle(extras);

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    // Preferences are one JSON object of strings in a file of the device folder.
    sealed class SharedPreferences : ISharedPreferences
    {
        readonly string file;

        internal SharedPreferences(string file) => this.file = file;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public string GetString(string key, string defValue) => Read().TryGetValue(key, out var value) ? value : defValue;

        Dictionary<string, string> Read() => File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
            : new Dictionary<string, string>();

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences owner;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            internal Editor(SharedPreferences owner) => this.owner = owner;

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// Commit here either returns true or throws on a failed write. Android's Commit
            /// returns false when the write fails.
            /// </summary>
            public bool Commit()
            {
                lock (owner)
                {
                    var all = owner.Read();
                    foreach (var change in changes)
                        all[change.Key] = change.Value;
                    File.WriteAllText(owner.file, JsonSerializer.Serialize(all, new JsonSerializerOptions { WriteIndented = true }));
                }
                return true;
            }
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// Only file: uris that exist are opened here. Android also resolves content: uris through
        /// their content provider.
        /// </summary>
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = uri.Scheme == "file" ? uri.Path : null;
            if (path == null || !File.Exists(path))
                throw new Java.IO.FileNotFoundException($"No content provider: {uri}");
            return File.OpenRead(path);
        }

        // This device has no media store, so no uri has an "orientation" row.
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
            => new Cursor(new List<object[]>());
    }

    public class ClipData : Java.Lang.Object
    {
        internal readonly string Text;

        ClipData(string text) => Text = text;

        /// <summary>
        /// The label is dropped in this stub. Android keeps it in the clip's ClipDescription.
        /// </summary>
        public static ClipData NewPlainText(string label, string text) => new ClipData(text);
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128 }

    public enum ScreenOrientation { Portrait = 1 }

    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum PackageInfoFlags { }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    // Answers for the one installed package, from the AndroidManifest.xml beside the program.
    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var package = Phone.Current.Package;
            if (packageName != package.Name)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { VersionName = package.VersionName, VersionCode = package.VersionCode };
        }

        public class NameNotFoundException : Exception
        {
            internal NameNotFoundException(string name) : base(name) { }
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        internal float FontScale;

        /// <summary>
        /// Only FontScale is reset here. Android's SetToDefaults resets every configuration field.
        /// </summary>
        public void SetToDefaults() => FontScale = 1;
    }

    public class Resources : Java.Lang.Object
    {
        internal Configuration Configuration = new Configuration();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        /// <summary>
        /// The metrics argument is ignored in this stub. Android applies it along with the
        /// configuration.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics) => Configuration = config;
    }
}
