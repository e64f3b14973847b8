/*
 * Central table of the REST addresses the app calls. BaseIPAddress is read once from the
 * DALDAREX_API_URL environment variable, with a built-in host as fallback, and BaseUrl adds
 * "/api/" to it. Every other field is a controller/action path relative to BaseUrl. ServiceApi
 * joins BaseUrl and one of these paths by plain string concatenation before each request, so the
 * host can be switched through the environment without touching any path. All members are static
 * readonly and are fixed once the type is initialized.
 */
namespace DaldaRex.ApiClasses.Concreate
{
	/// <summary>
	/// No instance is needed: the public constructor exists, but every value is reached through the
	/// type name.
	/// </summary>
	public class ApiURL
	{
        public ApiURL()
        {
        }
        /// <summary>
        /// This is read a single time, when the type is first touched, so changing the environment
        /// variable later has no effect until the process restarts. A value ending in '/' gives a
        /// doubled slash, because BaseUrl adds "/api/" without trimming.
        /// </summary>
        public static readonly string BaseIPAddress = System.Environment.GetEnvironmentVariable("DALDAREX_API_URL") ?? "https://api.service-host.example:84";
        /// <summary>
        /// Static initializers run in declaration order, so this line must stay below
        /// BaseIPAddress. If it were placed above, BaseIPAddress would still be null and BaseUrl
        /// would become just "/api/".
        /// </summary>
        public static readonly string BaseUrl = BaseIPAddress + "/api/";
        /// <summary>
        /// Paths have no leading slash because BaseUrl already ends with one, so BaseUrl +
        /// GetCategories gives ".../api/Home/GetCategories/". Concatenation adds and removes no
        /// separator: anything a caller appends lands directly after the path's last character.
        /// </summary>
        public static readonly string GetCategories = "Home/GetCategories/";
        public static readonly string GetSubCategoriesById = "Category/GetSubCategoriesByCatId/";
        public static readonly string GetTestdefByAllSubCatId = "Category/GetTopTestdefAllSubCat/";
        public static readonly string GetTastBySubCatId = "SubCategory/GetTestBySubCatId/";
        /// <summary>
        /// Unlike GetCategories above, this path has no trailing slash, so the address ends at
        /// "Home/GetTestDef" and any appended text joins that word directly.
        /// </summary>
        public static readonly string GetTestDefinition = "Home/GetTestDef";
        public static readonly string GetQuestionAnswerbyId = "Test/GetQuestionAns/";
        public static readonly string InsertTestSummary = "Test/InsertTestSummary/";
        public static readonly string UserRegistration = "MUsers/RegisterMobUser/";
        public static readonly string UserSignIn = "MUsers/LoginMobUser/";
        public static readonly string ForgotPassword = "MUsers/Forgotpassword/";
        public static readonly string ResetPassword = "MUsers/ResetPassword/";

        public static readonly string GetMyProfile = "Profile/GetUserProfile/";
        public static readonly string UpdateProfile = "Profile/UpdateProfile/";
        public static readonly string MarkFavorite = "Home/MarkFevoritesItem/";
        public static readonly string FavoriteCategory = "MyFavs/GetFavoriteCategory/";
        public static readonly string AllFavoriteCategory = "MyFavs/GetAllFavoriteCategories/";
        public static readonly string FavoriteSubCategory = "MyFavs/GetFavSubCategory/";
        public static readonly string AllFavoriteSubCategory = "MyFavs/GetAllFavoriteSubCategories/";
        public static readonly string SearchUser = "MyMessages/GetSearchUser/";
        public static readonly string MarkFavUsers = "MyMessages/MarkFavUnFavUsers/";
        public static readonly string GetFavUsers = "MyMessages/GetFavsUser/";
        public static readonly string GroupChat = "MyMessages/GroupChat";
        public static readonly string GetUserChat = "MyMessages/GetUserChat/";
        public static readonly string GetChatHistory = "MyMessages/GetChatHistory";
        public static readonly string MarkFavoriteMessage = "MyMessages/MarkFavMessageGroup/";
        public static readonly string GetSpreads = "Share/GetShareSpread/";
        public static readonly string GetMySurveys = "Surveys/GetMySurveys/";
        public static readonly string GetTestCompletionText = "TestCompletion/GetTestCompletionText";
        public static readonly string GetTestCompletionSubCategory = "TestCompletion/GetTestCompletionPopularSubcategory";
        public static readonly string GetTestCompletionTesDef = "TestCompletion/GetTestCompletionPopularTestDef";
        public static readonly string GetFacebookShareUrl = "Share/GetFacebookSharing/";
        public static readonly string GetTestAttended = "Test/GetTestAttended/";
        public static readonly string InsertMyDiscussionMessage = "MyDiscussion/InsertMyDiscussionMessage";
        public static readonly string GetDiscussionMessage = "MyDiscussion/GetDiscussionMessage/";
        public static readonly string InsertMyDiscussionResponse = "MyDiscussion/InsertMyDiscussionResponse";
        public static readonly string InsertNotificationToken = "PushNotification/InsertPushNotificationToken";
        public static readonly string UpdateNotificationToken = "PushNotification/UpdatePushNotificationToken";
        public static readonly string SendNotification = "PushNotification/CreateSendNotification";
        public static readonly string GetChatUserPro = "MyMessages/GetUserChatPro/";
        public static readonly string GetMenuDiscussions = "MyDiscussion/GetMenuDiscussions/";
        public static readonly string MarkSnoozeIgnoreUser = "MyMessages/MarkSnoozeIgnoreUsers";
        public static readonly string GetBlockedUsers = "MyMessages/GetBlockedUsers/";
        public static readonly string MarkRestrictedUser = "MyMessages/MarkRestrictedUser";
        public static readonly string MarkDiscussionFlag = "MyDiscussion/MarkDiscussionFlag";
        public static readonly string MarkResponseFlag = "MyDiscussion/MarkResponseFlag";
        public static readonly string MarkChatFlag = "MyMessages/MarkChatFlag";
        public static readonly string GetDiscussionBlockFlag = "MyDiscussion/GetDiscussionBlockFlag/";
        public static readonly string GetAndroidiOSVersion = "MUsers/GetAndroidiOSVersion/";
        public static readonly string CreateCustomDiscussion = "MyDiscussion/CreateCustomDiscussion/";
        public static readonly string GetAllUsers = "MyDiscussion/GetAllUsers/";
        public static readonly string GetInvitationDiscussionList = "MyDiscussion/GetInvitationDiscussionList/";
        public static readonly string AcceptDeclineInvitation = "MyDiscussion/AcceptDeclineInvitation";
        public static readonly string SendInviteDiscussion = "MyDiscussion/SendInviteDiscussion/";
        public static readonly string SendInviteByNotification = "MyDiscussion/SendInviteByNotification/";
        public static readonly string GetSearchInviteUser = "MyDiscussion/GetSearchInviteUser/";
        public static readonly string MarkReadUnRead = "MyMessages/MarkReadUnReadMessage/";
        public static readonly string GetMessageCount = "MyMessages/GetMessageCount/";
    }
}
