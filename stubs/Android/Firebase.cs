// Stand-in for Xamarin.Firebase.Iid and Xamarin.Firebase.Messaging: the token and the message services.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
    }

    public class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        // The OS's part (the host) sets the token it hands out.
        public string Token { get; set; }
    }
}

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }

        public virtual void HandleIntent(Intent intent)
        {
            var extras = intent.Extras;
            if (extras == null)
                return;
            var builder = new RemoteMessage.Builder(GetType().Name);
            foreach (var key in extras.KeySet())
            {
                var value = extras.Get(key);
                if (value != null)
                    builder.AddData(key, value.ToString());
            }
            OnMessageReceived(builder.Build());
        }
    }

    // Data keeps every key in order; there is a notification when the data holds "gcm.notification.title" or "title".
    public class RemoteMessage : Java.Lang.Object
    {
        readonly Dictionary<string, string> data;

        RemoteMessage(Dictionary<string, string> data) => this.data = data;

        public IDictionary<string, string> Data => data;

        public Notification GetNotification()
            => data.TryGetValue("gcm.notification.title", out var title) || data.TryGetValue("title", out title)
                ? new Notification(title)
                : null;

        public class Notification : Java.Lang.Object
        {
            internal Notification(string title) => Title = title;

            public string Title { get; }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Dictionary<string, string> data = new Dictionary<string, string>();

            /// <summary>
            /// The to argument is ignored in this stub, while Firebase's builder keeps it as the
            /// message's destination.
            /// </summary>
            public Builder(string to) { }

            public Builder AddData(string key, string value)
            {
                data[key] = value;
                return this;
            }

            public RemoteMessage Build() => new RemoteMessage(new Dictionary<string, string>(data));
        }
    }
}
