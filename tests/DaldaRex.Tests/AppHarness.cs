using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using Android.Host;
using DaldaRex.ApiServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldaRex.Tests
{
    /// <summary>One API stand-in for the whole run, started before any app code reads DALDAREX_API_URL.</summary>
    public static class Server
    {
        static readonly StringBuilder log = new StringBuilder();
        public static readonly string Url;
        public static readonly HttpClient Http;
        public static readonly Store Store;

        static Server()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = $"http://127.0.0.1:{port}";
            Environment.SetEnvironmentVariable("DALDAREX_API_URL", Url);
            Console.SetOut(new Tee(Console.Out, log));
            var app = ApiServerApp.Create(new[] { "--urls", Url });
            app.StartAsync().Wait();
            Store = (Store)app.Services.GetService(typeof(Store));
            Http = new HttpClient { BaseAddress = new Uri(Url + "/api/") };
        }

        /// <summary>What the server (mail, pushes) and the share stand-ins wrote to the console so far.</summary>
        public static string Log { get { lock (log) return log.ToString(); } }

        public static JsonNode Get(string path) => JsonNode.Parse(Http.GetStringAsync(path).Result);

        public static JsonNode Post(string path, object body) =>
            JsonNode.Parse(Http.PostAsJsonAsync(path, body).Result.Content.ReadAsStringAsync().Result);

        static int users;

        /// <summary>Registers a new user on the server and returns its e-mail; the password is "pass1234".</summary>
        public static string NewUser(string firstName = "Ann", string lastName = "Lee")
        {
            var n = Interlocked.Increment(ref users);
            var email = $"{firstName.ToLower()}{n}.{Guid.NewGuid():N}@example.com";
            var r = Post("MUsers/RegisterMobUser/", new
            {
                FirstName = firstName, LastName = lastName, Dob = new DateTime(1990, 1, 1), Gender = "Female", EmailId = email,
                PhoneNo = $"555{n:D7}", Password = "pass1234", Address = "", ZipCode = "12345", ProfileImg = "", ProfileType = "Manual", DeviceId = "t"
            });
            Assert.Equal("200", (string)r["responseCode"]);
            return email;
        }

        /// <summary>The id the server gives the user with this e-mail (through its login).</summary>
        public static string IdOf(string email) =>
            (string)Post("MUsers/LoginMobUser/", new { UserId = email, Password = "pass1234", DeviceId = "t" })["id"];

        sealed class Tee : TextWriter
        {
            readonly TextWriter inner;
            readonly StringBuilder copy;
            public Tee(TextWriter inner, StringBuilder copy) { this.inner = inner; this.copy = copy; }
            public override Encoding Encoding => inner.Encoding;
            public override void Write(char value) { lock (copy) copy.Append(value); inner.Write(value); }
            public override void Write(string value) { lock (copy) copy.Append(value); inner.Write(value); }
        }
    }

    /// <summary>The app on its own device folder, launched through MainActivity as the OS does.</summary>
    public sealed class AppSession : IDisposable
    {
        public Phone Phone { get; private set; }
        public Screen Screen => Phone.Screen;
        public string Dir { get; }

        public AppSession(params (string Key, string Value)[] extras)
        {
            _ = Server.Url;
            Dir = Directory.CreateTempSubdirectory("daldarex-device").FullName;
            Launch(extras);
        }

        /// <summary>Launches (again) on the same device folder, as a person reopening the app.</summary>
        public void Launch(params (string Key, string Value)[] extras)
        {
            Phone = Phone.Boot(Dir);
            var intent = new Android.Content.Intent(Android.App.Application.Context, typeof(DaldaRex.Droid.MainActivity));
            foreach (var (key, value) in extras)
                intent.PutExtra(key, value);
            Phone.Launch(intent);
        }

        public string Render() => Screen.Render();

        /// <summary>Runs a screen command; "tap text" taps the first line showing that text.</summary>
        public string Do(string command) => Screen.Do(command);

        /// <summary>Types into the entry whose line shows the given placeholder or label.</summary>
        public string Type(string field, string text) => Do($"type {Line(field)} {text}");

        public int Line(string text)
        {
            var n = Screen.Find(text);
            Assert.True(n > 0, $"'{text}' is not on the screen:\n{Render()}");
            return n;
        }

        public void Shows(string text, int ms = 10000) => Assert.True(Screen.WaitFor(text, ms), $"'{text}' did not show:\n{Render()}");

        public void DoesNotShow(string text) => Assert.DoesNotContain(text, Render());

        /// <summary>Signs in on the login page with the e-mail and the stand-in password.</summary>
        public void SignIn(string email, string password = "pass1234")
        {
            Type("Email or Mobile No", email);
            Type("Password", password);
            Do("tap Sign In");
            Shows("DashboardPage");
        }

        public void Dispose()
        {
            Phone.Shutdown();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
