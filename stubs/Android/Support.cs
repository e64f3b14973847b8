// Stand-in for Xamarin.Android.Support.v4's NotificationCompat.Builder.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            /// <summary>
            /// The context argument is ignored in this stub, unlike the real builder, which keeps
            /// it for building the notification.
            /// </summary>
            public Builder(Context context, string channelId) => notification.ChannelId = channelId;

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Notification Build() => new Notification
            {
                ChannelId = notification.ChannelId,
                SmallIcon = notification.SmallIcon,
                Title = notification.Title,
                Text = notification.Text,
                AutoCancel = notification.AutoCancel,
                ContentIntent = notification.ContentIntent,
            };
        }
    }
}
