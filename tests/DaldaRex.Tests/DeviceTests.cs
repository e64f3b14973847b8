/*
 * Covers app behaviour driven from outside the screens: opening links, the update page when the
 * server advertises a newer version, push notifications, launching from a notification tap, and
 * push-token refresh. Push builds an Android intent with the Firebase messaging action and string
 * extras, then runs MyFirebaseMessagingService on it inside the session's phone. Whether a
 * notification appears is therefore decided by the service's own rules, such as skipping the chat
 * that is open. One test changes shared server seed data and restores it in a finally block.
 */
using Android.Content;
using DaldaRex.Droid;
using Firebase.Iid;
using Xunit;

namespace DaldaRex.Tests
{
    public class DeviceTests
    {
        static void Push(AppSession app, params (string Key, string Value)[] data)
        {
            // Every extra is added as a string, the way the tests pass keys such as
            // NotificationType, UserId, title and Body.
            var intent = new Intent("com.google.firebase.MESSAGING_EVENT");
            foreach (var (key, value) in data)
                intent.PutExtra(key, value);
            app.Phone.RunService(() => new MyFirebaseMessagingService().HandleIntent(intent));
        }

        [Fact]
        public void Help_ContactLineOpensAMailToTheEnquiryAddress()
        {
            using var app = new AppSession();
            app.SignIn(Server.NewUser());
            app.Do("menu");
            app.Do("tap Help");
            app.Shows("MenuMaster > HelpView");
            app.Do("tap support@example.com");
            app.Shows("opened: mailto:support@example.com");
        }

        [Theory]
        [InlineData("2.0")]
        [InlineData("1.0.1")]
        public void NewVersion_OnTheServerShowsTheUpdatePage_WhoseUpdateOpensTheStore(string newer)
        {
            // This seed entry is shared by the whole server, so the old number is kept and written
            // back in finally, even if the test fails.
            var android = Server.Store.Seed.Versions.Find(v => v.Platform == "Android");
            var number = android.VersionNumber;
            android.VersionNumber = newer;
            try
            {
                using var app = new AppSession();
                // The update page is expected right at launch, before any sign-in.
                app.Shows("== DeviceVersionView");
                app.Do("tap Update");
                app.Shows("opened: " + android.AppUrl);
            }
            finally
            {
                android.VersionNumber = number;
            }
        }

        [Fact]
        public void ChatPush_PostsANotificationAndRefreshesTheMessageBadge()
        {
            var me = Server.NewUser("Mia", "Push");
            var other = Server.IdOf(Server.NewUser("Ola", "Sender"));
            using var app = new AppSession();
            app.SignIn(me);
            // The unread message is stored first, so the badge refreshed by the push has something
            // to count.
            Server.Post("MyMessages/GroupChat", new { RequestId = other, ResponseId = Server.IdOf(me), Text = "hello there", IsEnable = true });
            // Type "1" is a chat push; the notification tap test maps it to MyMessagesView.
            Push(app, ("NotificationType", "1"), ("UserId", other), ("title", "Ola Sender"), ("Body", "hello there"));
            app.Shows("(1) Ola Sender: hello there");
            app.Do("menu");
            // The lazy match takes the first quoted "1" after My Messages, which is its badge.
            Assert.Matches(@"My Messages[\s\S]*?""1""", app.Render());
        }

        [Fact]
        public void ChatPush_IsSkippedForTheUserWhoseChatIsOpen()
        {
            var me = Server.NewUser("Kim", "OpenChat");
            string bob = Server.IdOf(Server.NewUser("Bob", "InChat")), cy = Server.IdOf(Server.NewUser("Cy", "Elsewhere"));
            using var app = MessagesTests.SignedIn(me);
            MessagesTests.OpenChat(app, "Bob InChat");
            // This push comes from the user whose chat is open, so no notification may appear.
            Push(app, ("NotificationType", "1"), ("Body", "from Bob"), ("UserId", bob), ("title", "Bob InChat"));
            app.DoesNotShow("Bob InChat: from Bob");

            Push(app, ("NotificationType", "1"), ("Body", "from Cy"), ("UserId", cy), ("title", "Cy Elsewhere"));
            // A push from anyone else still shows, with its count prefixed.
            app.Shows("(1) Cy Elsewhere: from Cy");
        }

        [Fact]
        public void InvitePush_IsSkippedWhileTheRequestsPageIsShown()
        {
            using var app = new AppSession();
            app.SignIn(Server.NewUser());
            app.Do("menu");
            app.Do("tap Discussion Requests");
            app.Shows("MenuMaster > DiscussionRequestView");
            // Type "2" is an invitation, suppressed while the requests page is on screen.
            Push(app, ("NotificationType", "2"), ("Body", "Join us"), ("UserId", "7"), ("title", "Invitation"));
            app.DoesNotShow("Invitation: Join us");

            app.Do("menu");
            app.Do("tap Home");
            // After leaving that page, the same push must now produce a notification.
            Push(app, ("NotificationType", "2"), ("Body", "Join us"), ("UserId", "7"), ("title", "Invitation"));
            app.Shows("(1) Invitation: Join us");
        }

        [Theory]
        [InlineData("1", "MyMessagesView")]
        [InlineData("2", "DiscussionRequestView")]
        public void NotificationTap_OpensTheScreenOfItsType(string type, string page)
        {
            using var app = new AppSession();
            app.SignIn(Server.NewUser());
            // The launch extras stand in for tapping a notification of the given type.
            app.Launch(("UserId", "5"), ("NotificationType", type));
            app.Shows("MenuMaster > " + page);
        }

        [Fact]
        public void TokenRefresh_IsKeptOnTheDeviceAndSentAtTheNextSignIn()
        {
            var email = Server.NewUser();
            using var app = new AppSession();
            FirebaseInstanceId.Instance.Token = "token-" + email;
            app.Phone.RunService(() => new MyFirebaseIIDService().OnTokenRefresh());
            // The refreshed token is saved to the device's preferences file before anyone signs
            // in.
            Assert.Contains("token-" + email, File.ReadAllText(Path.Combine(app.Dir, "shared_prefs.json")));

            app.SignIn(email);
            var id = Server.IdOf(email);
            // Signing in must send the saved token to the server for this user. Polling allows for
            // the upload finishing after sign-in returns.
            Assert.True(MessagesTests.SpinUntil(() => Server.Store.PushTokens.GetValueOrDefault(id) == "token-" + email));
        }
    }
}
