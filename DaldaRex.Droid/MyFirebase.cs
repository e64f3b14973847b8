/*
 * Two Firebase services drive push notifications. The instance-ID service passes each refreshed
 * FCM token, together with the Android platform name, to `ISaveDeviceInformation` through
 * `DependencyService`. The messaging service filters incoming messages by their `NotificationType`
 * data value and posts a local notification whose tap intent opens `MainActivity` with every data
 * pair as an extra. `HandleIntent` rebuilds a `RemoteMessage` from intent extras, so those intents
 * take the same `OnMessageReceived` path.
 */
using Android.App;
using Android.Runtime;
using Android.Util;
using Firebase.Iid;
using Firebase.Messaging;
using DaldaRex.CommonHelper;
using Android.Content;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace DaldaRex.Droid
{
    /// <summary>
    /// Registered for the Firebase instance-ID event so that `OnTokenRefresh` runs when the token
    /// is created or changed.
    /// </summary>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";
        public override void OnTokenRefresh()
        {
            /// Get updated InstanceID token.
            string refreshedToken = FirebaseInstanceId.Instance.Token;

            // Send any registration to your app's servers.
            SendRegistrationToServer(refreshedToken);
        }

        /// <summary>
        /// Send registration to server
        /// </summary>
        /// <param name="token"></param>
        void SendRegistrationToServer(string token)
        {
            // The platform is saved as the device type, and the token as FcmToken, through
            // MainActivity's event handler.
            DependencyService.Get<ISaveDeviceInformation>().SaveDeviceInformation(Device.Android, token);
        }
    }

    /// <summary>
    /// Registered for Firebase messaging events; incoming intents reach `HandleIntent` and then
    /// `OnMessageReceived`.
    /// </summary>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]

    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMessagingService";

        /// <summary>
        /// Notification click
        /// </summary>
        const string NOTIFICATION_ACTION = "ReceiverValue";

        /// <summary>
        /// On Message received
        /// </summary>
        /// <param name="message"></param>
        public override void OnMessageReceived(RemoteMessage message)
        {
            try
            {
                // If the message has no notification part, this line throws; the catch below
                // handles it and nothing is posted.
                var messageTitle = message.GetNotification().Title;

                IDictionary<string, string> data = message.Data;

                // At least two data keys are required. SendNotification shows the Body value as
                // the text.
                if (data.Keys.Count > 1)
                {
                    // A missing `NotificationType` key or a non-numeric value throws and ends in
                    // the catch. Values matching neither case below post nothing.
                    Utility.NotificationType = message.Data["NotificationType"];

                    switch (Convert.ToInt32(Utility.NotificationType))
                    {
                        case (int)NotificationType.MessageNotification:

                            // While the app is in the foreground, a message is shown only when its
                            // `UserId` differs from `Utility.UserResponseId`. In the background it
                            // is always shown.
                            if (AppInForeground())
                            {
                                data = message.Data;
                                if (data.Keys.Count > 1)
                                {
                                    if (Utility.UserResponseId != message.Data["UserId"])
                                    {
                                        SendNotification(messageTitle, message.Data);
                                        ShowMessageCounter();
                                    }
                                }
                                else
                                {
                                    SendNotification(messageTitle, message.Data);
                                    ShowMessageCounter();
                                }
                            }
                            else
                            {
                                SendNotification(messageTitle, message.Data);
                                ShowMessageCounter();
                            }
                            break;

                        case (int)NotificationType.DiscussionNotification:
                            // Discussion notifications are held back while the invite screen is
                            // showing and never update the message counter.
                            if (!Utility.IsInviteScreenAppeare)
                            {
                                SendNotification(messageTitle, message.Data);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Enable when app is in foreground
        /// </summary>
        /// <returns></returns>
        public bool AppInForeground()
        {
            try
            {
                Android.Content.Context context = Android.App.Application.Context;

                var activityManager = (Android.App.ActivityManager)context.GetSystemService(Context.ActivityService);
                // The app counts as in the foreground only when a running process named after the
                // package has Foreground importance. A null process list gives false.
                IList<Android.App.ActivityManager.RunningAppProcessInfo> runningAppProcesses = activityManager.RunningAppProcesses;
                if (runningAppProcesses == null)
                {
                    return false;
                }

                var packageName = context.PackageName;

                foreach (Android.App.ActivityManager.RunningAppProcessInfo processInfo in runningAppProcesses)
                {
                    if (processInfo.Importance == Android.App.Importance.Foreground && processInfo.ProcessName == packageName)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return false;
            }
        }
        /// <summary>
        /// For notification Send
        /// </summary>
        /// <param name="messageTitle"></param>
        /// <param name="data"></param>
        private void SendNotification(string messageTitle, IDictionary<string, string> data)
        {
            try
            {
                var intent = new Intent(this, typeof(MainActivity));
                // `ClearTop` sends the tap to an existing `MainActivity` on the stack, closing any
                // activities above it, instead of stacking another copy.
                intent.AddFlags(ActivityFlags.ClearTop);
                foreach (var key in data.Keys)
                {
                    // `NotificationClick` in `MainActivity` reads these extras.
                    intent.PutExtra(key, data[key]);
                }
                Random randomNumber = new Random();
                // The random value is both the pending intent's request code and the notification
                // ID. This keeps each notification separate and stops a later one from replacing
                // an earlier one's extras.
                int rd = randomNumber.Next();

                var pendingIntent = PendingIntent.GetActivity(this, rd, intent, PendingIntentFlags.OneShot);

                var notificationBuilder = new Android.Support.V4.App.NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                    .SetSmallIcon(Resource.Drawable.logo)
                    .SetContentTitle(messageTitle)
                    .SetContentText(data["Body"])
                    .SetAutoCancel(true)
                    .SetContentIntent(pendingIntent);

                var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
                notificationManager.Notify(rd, notificationBuilder.Build());
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Enable when app is killed
        /// </summary>
        /// <param name="intent"></param>
        public override void HandleIntent(Android.Content.Intent intent)
        {
            try
            {
                // When extras are present, they are turned into a `RemoteMessage` and sent to
                // `OnMessageReceived` instead of the base handling.
                if (intent.Extras != null)
                {
                    var builder = new RemoteMessage.Builder(TAG);

                    foreach (string key in intent.Extras.KeySet())
                    {
                        // Each extra becomes a string data entry. A null extra value throws, and
                        // the catch then falls back to the base handling.
                        builder.AddData(key, intent.Extras.Get(key).ToString());
                    }

                    this.OnMessageReceived(builder.Build());
                }
                else
                {
                    base.HandleIntent(intent);
                }
            }
            catch (Exception)
            {
                base.HandleIntent(intent);
            }
        }

        /// <summary>
        /// For Indecate Message Counter
        /// </summary>
        public void ShowMessageCounter()
        {
            try
            {
                Utility.GetMenuMessageCount();
                // The chat list is refreshed only while the message screen is showing; the menu
                // count is refreshed every time.
                if (Utility.IsAppereMessageScreen)
                {
                    Utility.GetRefreshChatList();
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
    }
}
