/*
 * Static helpers and state shared across the app. Pages signal each other through four static
 * events: code calls PresentMenu, GetMenuMessageCount, GetImage or GetRefreshChatList, and
 * whichever handler subscribed runs. The rest are input checks built on regex patterns from
 * Constants, profile image conversion, alert and connectivity wrappers, and GlobalError, which the
 * catch blocks here and in the other helpers use to report exceptions.
 */
using System;
using System.Text.RegularExpressions;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using Microsoft.AppCenter.Crashes;
using Microsoft.AspNetCore.SignalR.Client;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DaldaRex.CommonHelper
{
    public class Utility
    {
        public static string UserResponseId { get; set; }
        /// <summary>
        /// These start empty rather than null, so string operations on them do not throw before
        /// they are assigned.
        /// </summary>
        public static string FCMToken = string.Empty;
        public static string DeviceType = string.Empty;

        public static event ShowMenuDelegate ShowMenu;
        public delegate void ShowMenuDelegate();

        public static event GetImageByteDelegate GetImageByte;
        public delegate void GetImageByteDelegate(byte[] imageData);

        public static event GetMessageCountDelegate GetMessageCount;
        public delegate void GetMessageCountDelegate();

        public static event GetRefeshChatListDelegate GetRefreshList;
        public delegate void GetRefeshChatListDelegate();

        /// <summary>
        /// Flags and notification values shared between pages; nothing in this class sets or clears
        /// them.
        /// </summary>
        public static bool IsBackground { get; set; }
        public static bool IsInviteScreenBackground { get; set; }
        public static bool IsAppeare { get; set; }
        public static bool IsInviteScreenAppeare { get; set; }
        public static bool IsNotify { get; set; }
        public static string NotificationData { get; set; }
        public static string NotificationType { get; set; }
        public static bool IsAppereMessageScreen { get; set; }
        public static bool IsLoggedIn = false;


        /// <summary>
        /// Invoke on an event with no subscriber throws NullReferenceException, so a handler must
        /// be attached before any of these four methods is called.
        /// </summary>
        public static void  PresentMenu()
        {
            ShowMenu.Invoke();
        }
        
        public static void GetMenuMessageCount()
        {
            GetMessageCount.Invoke();
        }
        public static void GetImage(byte[] imageData)
        {
            GetImageByte.Invoke(imageData);
        }
        public static void GetRefreshChatList()
        {
            GetRefreshList.Invoke();
        }


        /// <summary>
        /// Bad base64 raises FormatException and null raises ArgumentNullException; both are logged
        /// and return null. The stream factory builds a new MemoryStream on each load, so the same
        /// bytes can be read again.
        /// </summary>
        public static ImageSource ConvertBase64toImage(string base64Image)
        {
            try
            {
                byte[] imageBytes = Convert.FromBase64String(base64Image);
                return ImageSource.FromStream(() => { return new System.IO.MemoryStream(imageBytes); });
            }
            catch (Exception ex)
            {
                GlobalError(ex);
                return null;
            }
        }

        /// <summary>
        /// A profile picture by DashboardViewModel.GetProfileImage's rule: a value containing
        /// "UploadProfiles" is an image URL, unless it equals NoProfileURL (the default picture);
        /// any other non-empty value is base64 image data; null or empty gives the default.
        /// </summary>
        public static ImageSource ProfileImage(string profileImage)
        {
            if (string.IsNullOrEmpty(profileImage) || profileImage == Constants.NoProfileURL)
                return Constants.DEFAULTPROFILE;
            // The string converts implicitly to ImageSource: an absolute, non-file URI becomes a
            // URI source, and anything else becomes a file source.
            if (profileImage.Contains("UploadProfiles"))
                return profileImage;
            return ConvertBase64toImage(profileImage);
        }

        /// <summary>
        /// Returns true when the value has non-whitespace content.
        /// </summary>
        public static bool HasText(string value)
        {
            if (!string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A new Regex is built on each call, and a null argument throws ArgumentNullException
        /// without being caught; the email and phone checks below behave the same way.
        /// </summary>
        public static bool IsValidPassword(string plainText)
        {
            Regex regex = new Regex(Constants.PASSWORDEXPRESSION);
            if (regex.Match(plainText).Success)
            {
                return true;
            }
            return false;
        }

        public static bool IsValidEmail(string inputEmail)
        {
            Regex regex = new Regex(Constants.EMAILEXPRESSION);
            if (regex.IsMatch(inputEmail))
            {
                return true;
            }
            return false;
        }

        public static bool IsPhoneNumber(string number)
        {
            Regex regex = new Regex(Constants.PHONENOEXPRESSION);
            if (regex.IsMatch(number))
            {
                return true;
            }
            return false;
        }

        public static bool IsValidAge(string input)
        {
            // DateTime.Parse throws on text it cannot parse. The eighteenth birthday must have
            // come by today; for example, born in December 2006 fails on 1 January 2024.
            var birthdate = DateTime.Parse(input);
            if (birthdate.Date.AddYears(18) > DateTime.Today)
                return false;
            return true;
        }

        /// <summary>
        /// The difference is truncated to whole hours, so 24 h 59 min gives 24 and passes, while 25
        /// h fails; a PreDt later than CurrDt gives a negative value and passes.
        /// </summary>
        public static bool IsValidHours(DateTime CurrDt, DateTime PreDt)
        {
            if ((int)CurrDt.Subtract(PreDt).TotalHours > 24)
                return false;
            return true;
        }

        /// <summary>
        /// Checks only the length: four or more characters pass, and a null string throws
        /// NullReferenceException.
        /// </summary>
        public static bool IsLenghtPassword(string pwd)
        {
            if (pwd.Length >= 4)
            {
                return true;
            }
            return false;
        }
               
        /// <summary>
        /// Sends the exception to App Center crash reporting and writes its message to the console;
        /// it does not rethrow.
        /// </summary>
        public static void GlobalError(Exception ex)
        {
            Crashes.TrackError(ex);
            Console.WriteLine(ex.Message.ToString());
        }
        public static void DisplayAlert(string message)
        {
            try
            {
                // The Task from DisplayAlert is not awaited, so this returns before the user taps
                // OK; only synchronous failures, such as a null MainPage, reach the catch.
                Application.Current.MainPage.DisplayAlert(Resource.ALERT, message, Resource.Ok);

            }
            catch (Exception ex)
            {
                GlobalError(ex);
            }
        }

        public static void ConnectDisplayAlert(string message)
        {
            try
            {
                // Same as DisplayAlert, but with the Cancel button text.
                Application.Current.MainPage.DisplayAlert(Resource.ALERT, message, Resource.CANCEL);

            }
            catch (Exception ex)
            {
                GlobalError(ex);
            }
        }


        public static bool IsNetworkAvailablity()
        {
            // Only full Internet access counts; constrained, local or no access all return false.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, so the connection may still be
        /// starting when it returns, and all errors are handled inside.
        /// </summary>
        public async static void OpenSingalRConnection()
        {
            try
            {
                // Any state other than Connected calls StartAsync; from Connecting or Reconnecting
                // that call throws, and the exception is only logged.
                if (SignalRService.hubConnection.State != HubConnectionState.Connected)
                {
                    await SignalRService.hubConnection.StartAsync();
                }
            }
            catch(Exception ex)
            {
                GlobalError(ex);
            }
        }

        public static string USAFormatNumber(string num)
        {
            // Removes every match of the pattern from the number; a null number throws
            // ArgumentNullException.
            Regex stripper = new Regex(Constants.USAPHONENOEXPRESSION);
            return stripper.Replace(num, string.Empty);
        }

        public static void InitMenuMaster()
        {
            // Replacing MainPage discards the current navigation stack and starts again from a new
            // MenuMaster.
            Application.Current.MainPage = new MenuMaster();
        }
    }
}
