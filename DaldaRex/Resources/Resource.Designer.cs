namespace DaldaRex.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DaldaRex.Resources.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ACCENT_COLOR {
            get {
                return ResourceManager.GetString("ACCENT_COLOR", resourceCulture);
            }
        }
        
        public static string AcceptTermsOfUse {
            get {
                return ResourceManager.GetString("AcceptTermsOfUse", resourceCulture);
            }
        }
        
        public static string ADDCOMMENT {
            get {
                return ResourceManager.GetString("ADDCOMMENT", resourceCulture);
            }
        }
        
        public static string ADDSECTON {
            get {
                return ResourceManager.GetString("ADDSECTON", resourceCulture);
            }
        }
        
        public static string AGE_MINIMUM_18 {
            get {
                return ResourceManager.GetString("AGE_MINIMUM_18", resourceCulture);
            }
        }
        
        public static string ALERT {
            get {
                return ResourceManager.GetString("ALERT", resourceCulture);
            }
        }
        
        public static string Android {
            get {
                return ResourceManager.GetString("Android", resourceCulture);
            }
        }
        
        public static string ANDROIDAPPCENTERID {
            get {
                return ResourceManager.GetString("ANDROIDAPPCENTERID", resourceCulture);
            }
        }
        
        public static string APLICATION_FORMAT_STRING {
            get {
                return ResourceManager.GetString("APLICATION_FORMAT_STRING", resourceCulture);
            }
        }
        
        public static string BACK {
            get {
                return ResourceManager.GetString("BACK", resourceCulture);
            }
        }
        
        public static string BLOCK {
            get {
                return ResourceManager.GetString("BLOCK", resourceCulture);
            }
        }
        
        public static string BlockedImage {
            get {
                return ResourceManager.GetString("BlockedImage", resourceCulture);
            }
        }
        
        public static string BlockList {
            get {
                return ResourceManager.GetString("BlockList", resourceCulture);
            }
        }
        
        public static string BLOCKUSER {
            get {
                return ResourceManager.GetString("BLOCKUSER", resourceCulture);
            }
        }
        
        public static string BLOCKUSERMSG {
            get {
                return ResourceManager.GetString("BLOCKUSERMSG", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CATEGORIES {
            get {
                return ResourceManager.GetString("CATEGORIES", resourceCulture);
            }
        }
        
        public static string CATEGORIESLIST {
            get {
                return ResourceManager.GetString("CATEGORIESLIST", resourceCulture);
            }
        }
        
        public static string CATEGORY_SECTION {
            get {
                return ResourceManager.GetString("CATEGORY_SECTION", resourceCulture);
            }
        }
        
        public static string CLOSE {
            get {
                return ResourceManager.GetString("CLOSE", resourceCulture);
            }
        }
        
        public static string COMMENT {
            get {
                return ResourceManager.GetString("COMMENT", resourceCulture);
            }
        }
        
        public static string CONPASSWORD_REQUIRED {
            get {
                return ResourceManager.GetString("CONPASSWORD_REQUIRED", resourceCulture);
            }
        }
        
        public static string COPYLINK {
            get {
                return ResourceManager.GetString("COPYLINK", resourceCulture);
            }
        }
        
        public static string COULDNOTSENDMSG {
            get {
                return ResourceManager.GetString("COULDNOTSENDMSG", resourceCulture);
            }
        }
        
        public static string CountText {
            get {
                return ResourceManager.GetString("CountText", resourceCulture);
            }
        }
        
        public static string CREATE {
            get {
                return ResourceManager.GetString("CREATE", resourceCulture);
            }
        }
        
        public static string CreateCustomDiscussionlbl {
            get {
                return ResourceManager.GetString("CreateCustomDiscussionlbl", resourceCulture);
            }
        }
        
        public static string CreatedDate {
            get {
                return ResourceManager.GetString("CreatedDate", resourceCulture);
            }
        }
        
        public static string CreateDiscussion {
            get {
                return ResourceManager.GetString("CreateDiscussion", resourceCulture);
            }
        }
        
        public static string CustomDiscussion {
            get {
                return ResourceManager.GetString("CustomDiscussion", resourceCulture);
            }
        }
        
        public static string CustomDiscussionHeader {
            get {
                return ResourceManager.GetString("CustomDiscussionHeader", resourceCulture);
            }
        }
        
        public static string DISCUSSION {
            get {
                return ResourceManager.GetString("DISCUSSION", resourceCulture);
            }
        }
        
        public static string DISCUSSIONREQUEST {
            get {
                return ResourceManager.GetString("DISCUSSIONREQUEST", resourceCulture);
            }
        }
        
        public static string DiscussionText {
            get {
                return ResourceManager.GetString("DiscussionText", resourceCulture);
            }
        }
        
        public static string DOB {
            get {
                return ResourceManager.GetString("DOB", resourceCulture);
            }
        }
        
        public static string DONTACCOUNT {
            get {
                return ResourceManager.GetString("DONTACCOUNT", resourceCulture);
            }
        }
        
        public static string DOUBLEQUOTE {
            get {
                return ResourceManager.GetString("DOUBLEQUOTE", resourceCulture);
            }
        }
        
        public static string Ellipsis {
            get {
                return ResourceManager.GetString("Ellipsis", resourceCulture);
            }
        }
        
        public static string EMAIL_CORRECT_FORMAT {
            get {
                return ResourceManager.GetString("EMAIL_CORRECT_FORMAT", resourceCulture);
            }
        }
        
        public static string EMAIL_MOB_REQUIRED {
            get {
                return ResourceManager.GetString("EMAIL_MOB_REQUIRED", resourceCulture);
            }
        }
        
        public static string EMAIL_REQUIRED {
            get {
                return ResourceManager.GetString("EMAIL_REQUIRED", resourceCulture);
            }
        }
        
        public static string EMOJI {
            get {
                return ResourceManager.GetString("EMOJI", resourceCulture);
            }
        }
        
        public static string EnquiryEmailId {
            get {
                return ResourceManager.GetString("EnquiryEmailId", resourceCulture);
            }
        }
        
        public static string ErrorMessageForInvites {
            get {
                return ResourceManager.GetString("ErrorMessageForInvites", resourceCulture);
            }
        }
        
        public static string ErrorMsgInput {
            get {
                return ResourceManager.GetString("ErrorMsgInput", resourceCulture);
            }
        }
        
        public static string FACEBOOK {
            get {
                return ResourceManager.GetString("FACEBOOK", resourceCulture);
            }
        }
        
        public static string FACEBOOK_NOT_LINKED {
            get {
                return ResourceManager.GetString("FACEBOOK_NOT_LINKED", resourceCulture);
            }
        }
        
        public static string FAVENABLE {
            get {
                return ResourceManager.GetString("FAVENABLE", resourceCulture);
            }
        }
        
        public static string FIRSTNAMEREQ {
            get {
                return ResourceManager.GetString("FIRSTNAMEREQ", resourceCulture);
            }
        }
        
        public static string FlagText {
            get {
                return ResourceManager.GetString("FlagText", resourceCulture);
            }
        }
        
        public static string FORGOTPWD {
            get {
                return ResourceManager.GetString("FORGOTPWD", resourceCulture);
            }
        }
        
        public static string FOUR {
            get {
                return ResourceManager.GetString("FOUR", resourceCulture);
            }
        }
        
        public static string GENDER {
            get {
                return ResourceManager.GetString("GENDER", resourceCulture);
            }
        }
        
        public static string GENDER_FEMALE {
            get {
                return ResourceManager.GetString("GENDER_FEMALE", resourceCulture);
            }
        }
        
        public static string GENDER_MALE {
            get {
                return ResourceManager.GetString("GENDER_MALE", resourceCulture);
            }
        }
        
        public static string GENDER_OTHER {
            get {
                return ResourceManager.GetString("GENDER_OTHER", resourceCulture);
            }
        }
        
        public static string GENDER_TRANSGENDER {
            get {
                return ResourceManager.GetString("GENDER_TRANSGENDER", resourceCulture);
            }
        }
        
        public static string GET {
            get {
                return ResourceManager.GetString("GET", resourceCulture);
            }
        }
        
        public static string GOTO {
            get {
                return ResourceManager.GetString("GOTO", resourceCulture);
            }
        }
        
        public static string GREEN_COLOR {
            get {
                return ResourceManager.GetString("GREEN_COLOR", resourceCulture);
            }
        }
        
        public static string GREENCOLOR {
            get {
                return ResourceManager.GetString("GREENCOLOR", resourceCulture);
            }
        }
        
        public static string GUEST {
            get {
                return ResourceManager.GetString("GUEST", resourceCulture);
            }
        }
        
        public static string GUEST_PASSWORD {
            get {
                return ResourceManager.GetString("GUEST_PASSWORD", resourceCulture);
            }
        }
        
        public static string GUEST_TYPE {
            get {
                return ResourceManager.GetString("GUEST_TYPE", resourceCulture);
            }
        }
        
        public static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }
        
        public static string HOME {
            get {
                return ResourceManager.GetString("HOME", resourceCulture);
            }
        }
        
        public static string IAgreeSlyde {
            get {
                return ResourceManager.GetString("IAgreeSlyde", resourceCulture);
            }
        }
        
        public static string ImageBase64 {
            get {
                return ResourceManager.GetString("ImageBase64", resourceCulture);
            }
        }
        
        public static string INVALID_PHONENO {
            get {
                return ResourceManager.GetString("INVALID_PHONENO", resourceCulture);
            }
        }
        
        public static string Invite {
            get {
                return ResourceManager.GetString("Invite", resourceCulture);
            }
        }
        
        public static string InvitedByText {
            get {
                return ResourceManager.GetString("InvitedByText", resourceCulture);
            }
        }
        
        public static string iOS {
            get {
                return ResourceManager.GetString("iOS", resourceCulture);
            }
        }
        
        public static string IOSAPPCENTERID {
            get {
                return ResourceManager.GetString("IOSAPPCENTERID", resourceCulture);
            }
        }
        
        public static string ISBUSY {
            get {
                return ResourceManager.GetString("ISBUSY", resourceCulture);
            }
        }
        
        public static string ISLOGIN {
            get {
                return ResourceManager.GetString("ISLOGIN", resourceCulture);
            }
        }
        
        public static string ISREMBE {
            get {
                return ResourceManager.GetString("ISREMBE", resourceCulture);
            }
        }
        
        public static string LASTNAMEREQ {
            get {
                return ResourceManager.GetString("LASTNAMEREQ", resourceCulture);
            }
        }
        
        public static string LOGIN {
            get {
                return ResourceManager.GetString("LOGIN", resourceCulture);
            }
        }
        
        public static string LOGOUT {
            get {
                return ResourceManager.GetString("LOGOUT", resourceCulture);
            }
        }
        
        public static string LOGOUTMSG {
            get {
                return ResourceManager.GetString("LOGOUTMSG", resourceCulture);
            }
        }
        
        public static string MANUAL_TYPE {
            get {
                return ResourceManager.GetString("MANUAL_TYPE", resourceCulture);
            }
        }
        
        public static string MessageBackgroundColor {
            get {
                return ResourceManager.GetString("MessageBackgroundColor", resourceCulture);
            }
        }
        
        public static string MMddyy {
            get {
                return ResourceManager.GetString("MMddyy", resourceCulture);
            }
        }
        
        public static string MMddyyyy {
            get {
                return ResourceManager.GetString("MMddyyyy", resourceCulture);
            }
        }
        
        public static string MYDISCUSSION {
            get {
                return ResourceManager.GetString("MYDISCUSSION", resourceCulture);
            }
        }
        
        public static string MYFAVS {
            get {
                return ResourceManager.GetString("MYFAVS", resourceCulture);
            }
        }
        
        public static string MYMESSAGES {
            get {
                return ResourceManager.GetString("MYMESSAGES", resourceCulture);
            }
        }
        
        public static string MYPROFILE {
            get {
                return ResourceManager.GetString("MYPROFILE", resourceCulture);
            }
        }
        
        public static string MYSURVEYS {
            get {
                return ResourceManager.GetString("MYSURVEYS", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NO_ANSWER_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_ANSWER_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_ANSWER_FOR_QUESTION {
            get {
                return ResourceManager.GetString("NO_ANSWER_FOR_QUESTION", resourceCulture);
            }
        }
        
        public static string NO_AVAILABLE_CAMEAR {
            get {
                return ResourceManager.GetString("NO_AVAILABLE_CAMEAR", resourceCulture);
            }
        }
        
        public static string NO_CONNECTION {
            get {
                return ResourceManager.GetString("NO_CONNECTION", resourceCulture);
            }
        }
        
        public static string NO_RECORD_CODE {
            get {
                return ResourceManager.GetString("NO_RECORD_CODE", resourceCulture);
            }
        }
        
        public static string NO_RECORD_FOUND {
            get {
                return ResourceManager.GetString("NO_RECORD_FOUND", resourceCulture);
            }
        }
        
        public static string NO_SUBCATEGORY {
            get {
                return ResourceManager.GetString("NO_SUBCATEGORY", resourceCulture);
            }
        }
        
        public static string NO_TESTDEFINITION {
            get {
                return ResourceManager.GetString("NO_TESTDEFINITION", resourceCulture);
            }
        }
        
        public static string NO_USER {
            get {
                return ResourceManager.GetString("NO_USER", resourceCulture);
            }
        }
        
        public static string NOCHATFOUND {
            get {
                return ResourceManager.GetString("NOCHATFOUND", resourceCulture);
            }
        }
        
        public static string NoImageURL {
            get {
                return ResourceManager.GetString("NoImageURL", resourceCulture);
            }
        }
        
        public static string ObjectionableContentText {
            get {
                return ResourceManager.GetString("ObjectionableContentText", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string ONE {
            get {
                return ResourceManager.GetString("ONE", resourceCulture);
            }
        }
        
        public static string OpenTextBox {
            get {
                return ResourceManager.GetString("OpenTextBox", resourceCulture);
            }
        }
        
        public static string OTHERPOPSURVEYS {
            get {
                return ResourceManager.GetString("OTHERPOPSURVEYS", resourceCulture);
            }
        }
        
        public static string OTHERPOPULARSURVEY {
            get {
                return ResourceManager.GetString("OTHERPOPULARSURVEY", resourceCulture);
            }
        }
        
        public static string OTP_ENTER {
            get {
                return ResourceManager.GetString("OTP_ENTER", resourceCulture);
            }
        }
        
        public static string OTP_EXPIRED {
            get {
                return ResourceManager.GetString("OTP_EXPIRED", resourceCulture);
            }
        }
        
        public static string OTP_REQUIRED {
            get {
                return ResourceManager.GetString("OTP_REQUIRED", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHARACTERS {
            get {
                return ResourceManager.GetString("PASSWORD_CHARACTERS", resourceCulture);
            }
        }
        
        public static string PASSWORD_COMPARE {
            get {
                return ResourceManager.GetString("PASSWORD_COMPARE", resourceCulture);
            }
        }
        
        public static string PASSWORD_FORMAT {
            get {
                return ResourceManager.GetString("PASSWORD_FORMAT", resourceCulture);
            }
        }
        
        public static string PASSWORD_REQUIRED {
            get {
                return ResourceManager.GetString("PASSWORD_REQUIRED", resourceCulture);
            }
        }
        
        public static string PHONE_10_DIGIT {
            get {
                return ResourceManager.GetString("PHONE_10_DIGIT", resourceCulture);
            }
        }
        
        public static string PHONE_REQUIRED {
            get {
                return ResourceManager.GetString("PHONE_REQUIRED", resourceCulture);
            }
        }
        
        public static string QUESTIONMARK {
            get {
                return ResourceManager.GetString("QUESTIONMARK", resourceCulture);
            }
        }
        
        public static string RANDOM_CODE {
            get {
                return ResourceManager.GetString("RANDOM_CODE", resourceCulture);
            }
        }
        
        public static string ReceiveChatFlagText {
            get {
                return ResourceManager.GetString("ReceiveChatFlagText", resourceCulture);
            }
        }
        
        public static string ReceiveDiscussionInviteText {
            get {
                return ResourceManager.GetString("ReceiveDiscussionInviteText", resourceCulture);
            }
        }
        
        public static string ReceiveFlagText {
            get {
                return ResourceManager.GetString("ReceiveFlagText", resourceCulture);
            }
        }
        
        public static string ReceiveMessageText {
            get {
                return ResourceManager.GetString("ReceiveMessageText", resourceCulture);
            }
        }
        
        public static string ReceiveMyMessageText {
            get {
                return ResourceManager.GetString("ReceiveMyMessageText", resourceCulture);
            }
        }
        
        public static string RED_COLOR {
            get {
                return ResourceManager.GetString("RED_COLOR", resourceCulture);
            }
        }
        
        public static string REDCOLOR {
            get {
                return ResourceManager.GetString("REDCOLOR", resourceCulture);
            }
        }
        
        public static string REGISTER {
            get {
                return ResourceManager.GetString("REGISTER", resourceCulture);
            }
        }
        
        public static string REMEMBERME {
            get {
                return ResourceManager.GetString("REMEMBERME", resourceCulture);
            }
        }
        
        public static string Report {
            get {
                return ResourceManager.GetString("Report", resourceCulture);
            }
        }
        
        public static string RESETPWD {
            get {
                return ResourceManager.GetString("RESETPWD", resourceCulture);
            }
        }
        
        public static string RespondBackgroundColor {
            get {
                return ResourceManager.GetString("RespondBackgroundColor", resourceCulture);
            }
        }
        
        public static string RESPONSE_CODE {
            get {
                return ResourceManager.GetString("RESPONSE_CODE", resourceCulture);
            }
        }
        
        public static string SEARCH {
            get {
                return ResourceManager.GetString("SEARCH", resourceCulture);
            }
        }
        
        public static string SEEALL {
            get {
                return ResourceManager.GetString("SEEALL", resourceCulture);
            }
        }
        
        public static string SELECTGENDER {
            get {
                return ResourceManager.GetString("SELECTGENDER", resourceCulture);
            }
        }
        
        public static string SEND {
            get {
                return ResourceManager.GetString("SEND", resourceCulture);
            }
        }
        
        public static string SendChatFlagText {
            get {
                return ResourceManager.GetString("SendChatFlagText", resourceCulture);
            }
        }
        
        public static string SendDiscussionInviteText {
            get {
                return ResourceManager.GetString("SendDiscussionInviteText", resourceCulture);
            }
        }
        
        public static string SendFlagText {
            get {
                return ResourceManager.GetString("SendFlagText", resourceCulture);
            }
        }
        
        public static string SendMessageTest {
            get {
                return ResourceManager.GetString("SendMessageTest", resourceCulture);
            }
        }
        
        public static string SendMyMessageTest {
            get {
                return ResourceManager.GetString("SendMyMessageTest", resourceCulture);
            }
        }
        
        public static string SENDNEW {
            get {
                return ResourceManager.GetString("SENDNEW", resourceCulture);
            }
        }
        
        public static string SHARE_TEXT {
            get {
                return ResourceManager.GetString("SHARE_TEXT", resourceCulture);
            }
        }
        
        public static string SignalRText {
            get {
                return ResourceManager.GetString("SignalRText", resourceCulture);
            }
        }
        
        public static string SignGuestUser {
            get {
                return ResourceManager.GetString("SignGuestUser", resourceCulture);
            }
        }
        
        public static string SIGNIN {
            get {
                return ResourceManager.GetString("SIGNIN", resourceCulture);
            }
        }
        
        public static string SignUp {
            get {
                return ResourceManager.GetString("SignUp", resourceCulture);
            }
        }
        
        public static string SignUserNameColor {
            get {
                return ResourceManager.GetString("SignUserNameColor", resourceCulture);
            }
        }
        
        public static string SKIP {
            get {
                return ResourceManager.GetString("SKIP", resourceCulture);
            }
        }
        
        public static string Slash {
            get {
                return ResourceManager.GetString("Slash", resourceCulture);
            }
        }
        
        public static string SLYDE {
            get {
                return ResourceManager.GetString("SLYDE", resourceCulture);
            }
        }
        
        public static string SLYDEBLOGSURI {
            get {
                return ResourceManager.GetString("SLYDEBLOGSURI", resourceCulture);
            }
        }
        
        public static string SLYDEBlogText {
            get {
                return ResourceManager.GetString("SLYDEBlogText", resourceCulture);
            }
        }
        
        public static string SlydeTextFirstLine {
            get {
                return ResourceManager.GetString("SlydeTextFirstLine", resourceCulture);
            }
        }
        
        public static string SlydeTextSecondLine {
            get {
                return ResourceManager.GetString("SlydeTextSecondLine", resourceCulture);
            }
        }
        
        public static string SlydeTextThirdLine {
            get {
                return ResourceManager.GetString("SlydeTextThirdLine", resourceCulture);
            }
        }
        
        public static string SMAILEEMOJI {
            get {
                return ResourceManager.GetString("SMAILEEMOJI", resourceCulture);
            }
        }
        
        public static string SPREAD {
            get {
                return ResourceManager.GetString("SPREAD", resourceCulture);
            }
        }
        
        public static string SPREADCOMMENT {
            get {
                return ResourceManager.GetString("SPREADCOMMENT", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string SUB_CATEGORY {
            get {
                return ResourceManager.GetString("SUB_CATEGORY", resourceCulture);
            }
        }
        
        public static string SUBCATEGORY_SECTION {
            get {
                return ResourceManager.GetString("SUBCATEGORY_SECTION", resourceCulture);
            }
        }
        
        public static string SUBCATEGORYLIST {
            get {
                return ResourceManager.GetString("SUBCATEGORYLIST", resourceCulture);
            }
        }
        
        public static string SUBCOMMENT {
            get {
                return ResourceManager.GetString("SUBCOMMENT", resourceCulture);
            }
        }
        
        public static string SUBMIT {
            get {
                return ResourceManager.GetString("SUBMIT", resourceCulture);
            }
        }
        
        public static string SUCCESS_CODE {
            get {
                return ResourceManager.GetString("SUCCESS_CODE", resourceCulture);
            }
        }
        
        public static string SwitchOffText {
            get {
                return ResourceManager.GetString("SwitchOffText", resourceCulture);
            }
        }
        
        public static string SwitchOnText {
            get {
                return ResourceManager.GetString("SwitchOnText", resourceCulture);
            }
        }
        
        public static string TermsAndCondition {
            get {
                return ResourceManager.GetString("TermsAndCondition", resourceCulture);
            }
        }
        
        public static string Termsofuse {
            get {
                return ResourceManager.GetString("Termsofuse", resourceCulture);
            }
        }
        
        public static string TESTANSWER {
            get {
                return ResourceManager.GetString("TESTANSWER", resourceCulture);
            }
        }
        
        public static string TestImageName {
            get {
                return ResourceManager.GetString("TestImageName", resourceCulture);
            }
        }
        
        public static string THREE {
            get {
                return ResourceManager.GetString("THREE", resourceCulture);
            }
        }
        
        public static string TOPDEFLIST {
            get {
                return ResourceManager.GetString("TOPDEFLIST", resourceCulture);
            }
        }
        
        public static string TOPTEST {
            get {
                return ResourceManager.GetString("TOPTEST", resourceCulture);
            }
        }
        
        public static string TOPTESTLIST {
            get {
                return ResourceManager.GetString("TOPTESTLIST", resourceCulture);
            }
        }
        
        public static string TOPTESTS {
            get {
                return ResourceManager.GetString("TOPTESTS", resourceCulture);
            }
        }
        
        public static string TWITTER {
            get {
                return ResourceManager.GetString("TWITTER", resourceCulture);
            }
        }
        
        public static string TwitterSetPackage {
            get {
                return ResourceManager.GetString("TwitterSetPackage", resourceCulture);
            }
        }
        
        public static string TWO {
            get {
                return ResourceManager.GetString("TWO", resourceCulture);
            }
        }
        
        public static string UNABLE_CREATE_USERNAME {
            get {
                return ResourceManager.GetString("UNABLE_CREATE_USERNAME", resourceCulture);
            }
        }
        
        public static string UNBLOCK {
            get {
                return ResourceManager.GetString("UNBLOCK", resourceCulture);
            }
        }
        
        public static string UnBlockImage {
            get {
                return ResourceManager.GetString("UnBlockImage", resourceCulture);
            }
        }
        
        public static string UNBLOCKUSERMSG {
            get {
                return ResourceManager.GetString("UNBLOCKUSERMSG", resourceCulture);
            }
        }
        
        public static string UnFlagText {
            get {
                return ResourceManager.GetString("UnFlagText", resourceCulture);
            }
        }
        
        public static string UnSignUserNameColor {
            get {
                return ResourceManager.GetString("UnSignUserNameColor", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string USER {
            get {
                return ResourceManager.GetString("USER", resourceCulture);
            }
        }
        
        public static string USERCOMMENT {
            get {
                return ResourceManager.GetString("USERCOMMENT", resourceCulture);
            }
        }
        
        public static string UserId {
            get {
                return ResourceManager.GetString("UserId", resourceCulture);
            }
        }
        
        public static string USERNAME {
            get {
                return ResourceManager.GetString("USERNAME", resourceCulture);
            }
        }
        
        public static string UserSelectionValidationText {
            get {
                return ResourceManager.GetString("UserSelectionValidationText", resourceCulture);
            }
        }
        
        public static string UserToken {
            get {
                return ResourceManager.GetString("UserToken", resourceCulture);
            }
        }
        
        public static string VersionMessages {
            get {
                return ResourceManager.GetString("VersionMessages", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        public static string yyyymmdd {
            get {
                return ResourceManager.GetString("yyyymmdd", resourceCulture);
            }
        }
        
        public static string SelbemexApiURL {
            get {
                return ResourceManager.GetString("SelbemexApiURL", resourceCulture);
            }
        }
        
        public static string ZIPCODE_REQUIRED {
            get {
                return ResourceManager.GetString("ZIPCODE_REQUIRED", resourceCulture);
            }
        }
    }
}
