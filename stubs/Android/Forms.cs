// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: platform services, device info, system resources and Application.Properties storage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.Host;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly List<string> flags = new List<string>();

        public static void SetFlags(params string[] flags) => Forms.flags.AddRange(flags.Except(Forms.flags));

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Device.SetFlags(flags.ToList());
            Device.PlatformServices = new AndroidPlatformServices(Phone.Current, activity.GetType().Assembly);
            Device.Info = new AndroidDeviceInfo();
            // The idiom is always Phone in this stub, while Xamarin.Forms on Android picks Tablet
            // when the configuration's smallest screen width is 600 dp or more.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<IDeserializer, PropertiesStore>();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }

    sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        readonly Phone phone;
        readonly Assembly head;

        internal AndroidPlatformServices(Phone phone, Assembly head)
        {
            this.phone = phone;
            this.head = head;
        }

        public bool IsInvokeRequired => !phone.Ui.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// The theme is always Light here, while Xamarin.Forms reads the night bits of the
        /// configuration's UiMode and reports Dark when night mode is on.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => phone.Ui.Post(_ => action(), null);

        public Ticker CreateTicker() => new UiTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Append(head).Distinct().ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // Android's text sizes in sp.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Caption => 12,
            NamedSize.Header => 96,
            NamedSize.Subtitle => 16,
            NamedSize.Title => 24,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore(Path.Combine(phone.Dir, "cache"));

        public void OpenUriAction(Uri uri) => phone.OpenUri(uri.OriginalString);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Schedule() => Task.Delay(interval).ContinueWith(_ => phone.Ui.Post(__ =>
            {
                if (callback())
                    Schedule();
            }, null));
            Schedule();
        }

        public void QuitApplication() => phone.Ui.Post(_ => phone.Finish(), null);

        // There are no native views to measure.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes for a 1080 by 1920 screen at scale 3, where Xamarin.Forms reads them from
        /// the display metrics of the context.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    // Animation frames, about 60 a second, on the current phone's main thread.
    sealed class UiTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer() => timer = new Timer(_ => Phone.Current.Ui.Post(__ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary in this stub, while Xamarin.Forms fills it with its built-in styles,
        /// such as the body and title text styles.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // Application.Properties in properties.json of the device folder, each value with its type.
    sealed class PropertiesStore : IDeserializer
    {
        static string File => Path.Combine(Phone.Current.Dir, "properties.json");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> properties = new Dictionary<string, object>();
            if (System.IO.File.Exists(File))
            {
                foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(File)))
                    properties[entry.Key] = Convert.ChangeType(entry.Value[1], Type.GetType(entry.Value[0]), CultureInfo.InvariantCulture);
            }
            return Task.FromResult(properties);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var entries = new Dictionary<string, string[]>();
            foreach (var entry in properties)
            {
                if (entry.Value is IConvertible value)
                    entries[entry.Key] = new[] { value.GetType().FullName, value.ToString(CultureInfo.InvariantCulture) };
                else
                    Console.Error.WriteLine($"Properties: cannot keep {entry.Key} of type {entry.Value?.GetType()}");
            }
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(entries, new JsonSerializerOptions { WriteIndented = true }));
            return Task.CompletedTask;
        }
    }

    // The image cache folder that UriImageSource asks for.
    sealed class FolderStore : IIsolatedStorageFile
    {
        readonly string root;

        internal FolderStore(string root) => this.root = root;

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(System.IO.File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
