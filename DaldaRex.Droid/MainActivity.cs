/*
 * Hosts the Xamarin.Forms app on Android and connects platform services to shared code in
 * `Utility`, `Constants` and `CommonHelper`. `OnCreate` reads notification extras from the
 * launching intent, subscribes to the device-information events, sets up the plugins and Forms,
 * then loads `App` and creates the notification channel. Device type and FCM token are saved to
 * default shared preferences by one event handler and copied back into `Utility` by another.
 * `OnActivityResult` completes `PickImageTaskCompletionSource` for the image picker, and every
 * activity result is also passed to the Facebook client.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;
using DaldaRex.Droid.Helpers;

using Firebase.Iid;

using Java.Security;

using Plugin.CurrentActivity;
using Plugin.FacebookClient;
using Plugin.Permissions;

using System.IO;
using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using FFImageLoading.Forms.Platform;

using ImageCircle.Forms.Plugin.Droid;
using Android.Content;
using Android.Net;
using Java.Interop;
using Java.Lang;

using Android.Database;
using Android.Provider;

using Android.Widget;

using Android.Preferences;
using Java.IO;

namespace DaldaRex.Droid
{
    [Activity(Label = "Slyde", Icon = "@mipmap/logo", Theme = "@style/splashscreen", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView }, Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault }, DataScheme = "myapp", DataHost = "Slyde")]

    public class MainActivity : FormsAppCompatActivity
    {
        // The package name serves as the notification channel ID, so `MyFirebaseMessagingService`
        // builds its notifications for the channel that `CreateNotificationChannel` registers.
        internal static readonly string CHANNEL_ID = Android.App.Application.Context.PackageName;
        internal static readonly int NOTIFICATION_ID = 100;
        // Request code for the image picker; `OnActivityResult` uses it to tell picker results
        // apart from other results.
        public static readonly int PickImageId = 1000;
        // Assigned in `OnCreate`; both device-information handlers read or write it, so it must be
        // set before either event fires.
        public static ISharedPreferences sharedPreferences;

        internal static MainActivity Instance { get; private set; }
        private string notificationData = string.Empty;

        // A caller assigns this before starting the picker. `OnActivityResult` completes it with
        // null when nothing usable comes back.
        public TaskCompletionSource<Stream> PickImageTaskCompletionSource { set; get; }

        /// <summary>
        /// Notification click
        /// </summary>
        const string NOTIFICATION_ACTION = "ReceiverValue";

        /// <summary>
        /// Oncreate methods
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Any exception during start-up goes to `Utility.GlobalError` instead of ending the
            // activity.
            try
            {
                // Runs before Forms starts, so the notification values in `Utility` are already
                // set when `App` is built.
                NotificationClick();

                // Forms flags take effect only when set before `Forms.Init`.
                Forms.SetFlags("SwipeView_Experimental");
                Forms.SetFlags("CollectionView_Experimental");

                sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this);
                // These are static events, so the handlers stay attached to the static events
                // beyond the activity's own lifetime.
                SaveDeviceInformation.UpdateDeviceInformationEvent += new SaveDeviceInformation.UpdateDeviceInformationDelegate(SaveDeviceInformation_UpdateDeviceInformationEvent);
                GetDeviceInformation.GetDeviceInformationEvent += new GetDeviceInformation.GetDeviceInformationDelegate(GetDeviceInformation_GetDeviceInformationEvent);
                // `FormsAppCompatActivity` reads the tab and toolbar layouts during
                // `base.OnCreate`, so they are set before it.
                TabLayoutResource = Resource.Layout.tabs;
                ToolbarResource = Resource.Layout.toolbar;

                CrossCurrentActivity.Current.Init(this, savedInstanceState);

                base.OnCreate(savedInstanceState);

                Instance = this;

                GetDeviceId();
                CachedImageRenderer.Init(true);
                FacebookClientManager.Initialize(this);
                ImageCircleRenderer.Init();

                // Forms is initialised after the base activity is created and before
                // `LoadApplication`, which needs it.
                global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
                LoadApplication(new App());
                Xamarin.Essentials.Platform.Init(this, savedInstanceState);

                // Done last, after the app is loaded; notifications that use `CHANNEL_ID` depend
                // on this channel existing on Android 8.0 and later.
                CreateNotificationChannel();
            }
            catch (Java.Security.NoSuchAlgorithmException ex)
            {
                Utility.GlobalError(ex);
            }
            catch (System.Exception _ex)
            {
                Utility.GlobalError(_ex);
            }
        }

        /// <summary>
        /// Get device information event
        /// </summary>
        private void GetDeviceInformation_GetDeviceInformationEvent()
        {
            GetAllDeviceInformation();
        }

        /// <summary>
        /// For Create Notification Channal
        /// </summary>
        private void CreateNotificationChannel()
        {
            // Notification channels exist only from API 26 (Oreo), so older versions skip this
            // step. Calling it again with the same ID does not create a second channel.
            if (Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.O)
            {
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID, "FCM Notifications", NotificationImportance.Default)
            {
                Description = "FCM Notifications"
            };
            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        private void SaveDeviceInformation_UpdateDeviceInformationEvent(string deviceType, string fCMToken)
        {
            try
            {
                // Each value is written in its own synchronous commit under the keys that
                // `GetAllDeviceInformation` reads back.
                sharedPreferences.Edit().PutString("DeviceType", deviceType).Commit();
                sharedPreferences.Edit().PutString("FcmToken", fCMToken).Commit();
            }
            catch (System.Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Get device information
        /// </summary>
        public void GetAllDeviceInformation()
        {
            // Only a stored value with text is copied into Utility.
            if (Utility.HasText(sharedPreferences.GetString("FcmToken", string.Empty)))
            {
                Utility.FCMToken = sharedPreferences.GetString("FcmToken", string.Empty);
            }

            if (Utility.HasText(sharedPreferences.GetString("DeviceType", string.Empty)))
            {
                Utility.DeviceType = sharedPreferences.GetString("DeviceType", string.Empty);
            }
        }

        /// <summary>
        /// On resume request permisssions result
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="permissions"></param>
        /// <param name="grantResults"></param>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// On Activity resultg
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="resultCode"></param>
        /// <param name="intent"></param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);
            // Results with other request codes skip the picker handling but still reach the
            // Facebook client below.
            if (requestCode == PickImageId)
            {
                // The null result also goes out when the result is Ok but the intent or its Data is
                // null, so the awaiting caller never keeps waiting.
                if ((resultCode == Result.Ok) && (intent != null))
                {
                    if (intent.Data != null)
                    {
                        Android.Net.Uri uri = intent.Data;
                        // Can be -1 when the orientation cannot be read, and that value is still
                        // passed to the worker task.
                        int rotate = getOrientation(uri);

                        // The task reads the image through the content resolver and receives the
                        // rotation as its argument.
                        BitmapWorkerTask task = new BitmapWorkerTask(ContentResolver, uri);
                        task.Execute(rotate);
                    }
                    else
                    {
                        PickImageTaskCompletionSource.SetResult(null);
                    }
                }
                else
                {
                    PickImageTaskCompletionSource.SetResult(null);
                }
            }

            FacebookClientManager.OnActivityResult(requestCode, resultCode, intent);
        }

        /// <summary>
        /// On Get imageview orientation
        /// </summary>
        /// <param name="photoUri"></param>
        /// <returns></returns>
        public int getOrientation(Android.Net.Uri photoUri)
        {
            // Looks up the orientation column for the picked image's content URI. With one row
            // holding 90, the method returns 90.
            ICursor cursor = null;

            try
            {
                cursor = Application.ApplicationContext.ContentResolver.Query(photoUri, new[] { "orientation" }, null, null, null);

                // Exactly one row is needed. Zero or several rows close the cursor and give -1.
                if (cursor.Count != 1)
                {
                    cursor.Close();
                    return -1;
                }
                cursor.MoveToFirst();
            }
            catch (System.Exception e)
            {
                // A query that returns null also lands here, because reading `Count` throws, and
                // `cursor` stays null.
                System.Console.WriteLine(e.StackTrace);
            }
            // If Query threw, cursor is null and the method returns -1.
            int orientation = cursor == null ? -1 : cursor.GetInt(0);
            cursor?.Close();
            return orientation;
        }

        /// <summary>
        /// Get Device Information
        /// </summary>
        public void GetDeviceId()
        {
            // The Android ANDROID_ID, unique per app signing key, user and device.
            Constants.DEVICEID = Settings.Secure.GetString(ApplicationContext.ContentResolver, Settings.Secure.AndroidId);
        }

        /// <summary>
        /// Notification click event
        /// </summary>
        private void NotificationClick()
        {
            try
            {
                // The extras come from the intent that launched the activity, including the ones
                // `SendNotification` copies from the FCM data.
                if (Intent.Extras != null)
                {
                    string notificationType = string.Empty;
                    if (Intent != null)
                    {
                        // The same `UserId` and `NotificationType` keys that the FCM data payload
                        // carries.
                        notificationData = Intent.GetStringExtra("UserId");
                        notificationType = Intent.GetStringExtra("NotificationType");
                    }

                    // Without a `UserId`, `Utility` is left as it is and the launch is not treated
                    // as coming from a notification.
                    if (!string.IsNullOrEmpty(notificationData))
                    {
                        Utility.IsNotify = true;
                        Utility.NotificationData = notificationData;
                        Utility.NotificationType = notificationType;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        // Each access resets the configuration to default values, so settings such as the user's
        // font scale are replaced by the defaults. If any step throws, the getter returns null.
        public override Android.Content.Res.Resources Resources
        {
            get
            {
                try
                {
                    Android.Content.Res.Resources res = base.Resources;
                    Android.Content.Res.Configuration config = new Android.Content.Res.Configuration();
                    config.SetToDefaults();
                    res.UpdateConfiguration(config, res.DisplayMetrics);
                    return res;
                }
                catch(System.Exception)
                {
                    return null;
                }
            }
        }
    }
}
