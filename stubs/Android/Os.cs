// Stand-in for Mono.Android's Android.OS, Provider, Database, Net, Preferences, Util, Runtime and Widget members the head uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Host;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> values;

        internal Bundle(Dictionary<string, string> values) => this.values = new Dictionary<string, string>(values);

        public ICollection<string> KeySet() => values.Keys.ToList();

        /// <summary>
        /// Every value comes back wrapped as a string here, while an Android Bundle keeps each
        /// value with its own type.
        /// </summary>
        public Java.Lang.Object Get(string key) => values.TryGetValue(key, out var value) && value != null ? new Java.Lang.Object(value) : null;
    }

    public enum BuildVersionCodes { O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            // This device runs Android 10 (API 29).
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)29;
        }
    }

    // Runs RunInBackground on a worker thread and OnPostExecute on the main thread.
    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result) { }

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            var ui = Phone.Current.Ui;
            ui.BeginWork();
            // Each call runs on its own thread pool task, so tasks can run at once and one object
            // can run again, while Android's Execute runs tasks one at a time and throws if a task
            // is executed twice.
            Task.Run(() =>
            {
                try
                {
                    var result = RunInBackground(@params);
                    ui.Post(_ => OnPostExecute(result), null);
                }
                catch (Exception e)
                {
                    Phone.Current.Crash(e);
                }
                finally
                {
                    ui.EndWork();
                }
            });
            return this;
        }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// Only android_id gives a value here, while Android returns any stored secure setting
            /// by its name.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? Phone.Current.AndroidId : null;
        }
    }
}

namespace Android.Database
{
    public interface ICursor
    {
        int Count { get; }
        bool MoveToFirst();
        int GetInt(int columnIndex);
        void Close();
    }

    sealed class Cursor : ICursor
    {
        readonly List<object[]> rows;
        int position = -1;

        internal Cursor(List<object[]> rows) => this.rows = rows;

        public int Count => rows.Count;

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public int GetInt(int columnIndex) => position >= 0 && position < rows.Count
            ? Convert.ToInt32(rows[position][columnIndex])
            : throw new IndexOutOfRangeException($"Index {position} requested, with a size of {rows.Count}");

        // A closed cursor has no current row.
        public void Close() => position = -1;
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly System.Uri uri;

        Uri(System.Uri uri) => this.uri = uri;

        internal static Uri FromFile(string path) => new Uri(new System.Uri(System.IO.Path.GetFullPath(path)));

        public string Scheme => uri.Scheme;
        public string Path => uri.LocalPath;

        public override string ToString() => uri.AbsoluteUri;
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => Phone.Current.Preferences;
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object { }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) => this.text = text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Phone.Current.ShowToast(text);
    }
}
