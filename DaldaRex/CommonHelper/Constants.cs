/*
 * Shared string values for the app: icon image file names, keys and labels for notifications and
 * device settings, gender options, and the regular expressions and format strings used to check
 * and format user input. Most fields are consts or readonly. DEVICEID is a plain static field and
 * can be reassigned. NoProfileURL is built from ApiURL.BaseIPAddress when the class is first used.
 */
using System;
using DaldaRex.CommonHelper;
using DaldaRex.ApiClasses.Concreate;


namespace DaldaRex.CommonHelper
{
    public static class Constants
    {
       
        public static readonly String MYFAVS = "myfavs.png";

        public static readonly String HOME = "home.png";

        public static readonly String MYPROFILE = "UserIcon.png";

        public static readonly String MYMESSAGES = "mymessages.png";

        public static readonly String MYDISCUSSION = "mydiscussion.png";

        public static readonly String SEARCH = "search.png";

        public static readonly String SPREAD = "spread.png";

        public static readonly String HELP = "Help.png";

        public static readonly String LOGOUT = "logout.png";

        public static readonly String LOGO = "youtube.png";

        public static readonly String CHECK = "check.png";

        public static readonly String UNCHECK = "uncheck.png";

        public static readonly String MYSURVEYS = "mysurveys.png";

        public static readonly String CHECKMARK = "correct.png";

        public static readonly String DEFAULTPROFILE = "profile.png";

        public static readonly String HEADERLOGO = "SlydelogoNoti.png";

        public static readonly String EXPAND = "expand.png";

        public static readonly String COLLAPSED = "collapsed.png";

        public static readonly string BLOGURL = "blog.png";

        public static readonly string BINARYSWIPE = "Binary.png";

        public static readonly string QUATROSWIPE = "Quatro.png";

        public static readonly string CUSTOMDISCUSSION = "customdiscussion.png";

        public static readonly string DISCUSSIONREQUEST = "discussionrequest.png";

        public static readonly string READ = "read.png";

        public static readonly string UNREAD = "unread.png";

        public static readonly string FEVORITE = "fevorite.png";

        public static readonly string NONFEVORITE = "nonfevorite.png";

        public const string CATEGORY = "Category";

        public const string SUBCATEGORY = "Sub Category";

        public const string ReceiverValue = "ReceiverValue";

        /// <summary>
        /// Lookaheads require at least one digit, one lowercase letter, one uppercase letter and
        /// one character that is not a letter or digit. Whitespace is not allowed, and the total
        /// length must be 6 to 20 characters.
        /// </summary>
        public static readonly string PASSWORDEXPRESSION = "^(?=.*\\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[^a-zA-Z0-9])(?!.*\\s).{6,20}$";

        /// <summary>
        /// The local part allows letters, digits, underscore, hyphen and dot. After the @ comes
        /// either a bracketed prefix of three dotted numbers or one or more dotted labels. It ends
        /// with a 2 to 4 letter suffix or a 1 to 3 digit number, then an optional closing bracket.
        /// </summary>
        public static readonly string EMAILEXPRESSION = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

        /// <summary>
        /// Matches ten digits grouped 3-3-4. The first group may be in parentheses, and each group
        /// break may use a hyphen, dot or ● separator, so "(555) 123-4567" fails because of the
        /// space.
        /// </summary>
        public static readonly string PHONENOEXPRESSION = @"^\(?([0-9]{3})\)?[-.●]?([0-9]{3})[-.●]?([0-9]{4})$";

        /// <summary>
        /// Matches any single non-digit. EntryLengthValidatorBehavior replaces every match with an
        /// empty string, so only the digits are left.
        /// </summary>
        public static readonly string USAPHONENOEXPRESSION = "[^\\d]";

        public static string DEVICEID = "DeviceId";

        public const string CollectionViewText = "CollectionView_Experimental";

        public const string SwipeViewText = "SwipeView_Experimental";

        public const string FCMNotificationText = "FCM Notifications";

        public const string DeviceTypeText = "DeviceType";

        public const string FcmTokenText = "FcmToken";

        public const string FireBaseInstanceText = "com.google.firebase.INSTANCE_ID_EVENT";

        public const string FirebaseIIDServiceText = "MyFirebaseIIDService";

        public const string FirebaseMessageEventText = "com.google.firebase.MESSAGING_EVENT";

        public const string FirebaseMessagingServiceText = "MyFirebaseMessagingService";

        public const string FCMIOSTokenText = "FCMIOSToken";
        
        public const string DeviceTokenText = "DeviceToken";

        public const string MessagingSubscribeText = "/topics/all";

        public const string ErrorOccuredText = "error occured";

        public const string ConnectSuccessText = "connect success";

        public const string ReplyText = "Reply";

        public const string OKText = "OK";

        public const string MarkAsReadText = "Mark as read";

        public const string AlertText = "alert";

        public const string UserIdText = "UserId";

        public const string TitleText = "title";

        public const string BodyText = "body";

        public const string AppsText = "aps";

        public const string NotificationTypeText = "NotificationType";

        public const string SetTypeText = "text/plain";

        public const string ApplicationNotInstalledText = "Oops, Sorry! Please install twitter application in your device.";

        public static readonly string NoImageURL = "not-available.jpg";

        public static readonly string NoProfileURL = ApiURL.BaseIPAddress + "/UploadProfiles/";

        public const string TextPhoneNumberFormatterPath = "[^\\d]";

        /// <summary>
        /// Used for 4 to 6 digits: "1234" becomes "123 4".
        /// </summary>
        public const string TextPhoneNumberFormatFirstCase = "{0} {1}";

        /// <summary>
        /// Used from 7 digits on: "1234567890" becomes "123 456-7890".
        /// </summary>
        public const string TextPhoneNumberFormatSecondCase = "{0} {1}-{2}";

        public const string MALE = "Male";

        public const string FEMALE = "Female";

        public const string TRANGENDER = "Transgender";

        public const string OTHER = "Other";

    }
}
