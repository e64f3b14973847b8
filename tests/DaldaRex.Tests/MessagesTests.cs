/*
 * UI-driven tests of the messaging screens. Each test creates users on the test server, drives an
 * AppSession with text commands (Do, Type, Shows) against its rendered text, and checks the
 * outcome both in that render and through the server's MyMessages endpoints. The helpers build on
 * each other: SignedIn gives a session, MyMessages opens the list from the menu, OpenChat goes on
 * from there to a chat, and Send types and submits one message. Rendered controls carry bracketed
 * numbers such as "[12]", and several steps tap by number with an offset to reach a neighbouring
 * control. SpinUntil polls for effects that arrive asynchronously.
 */
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace DaldaRex.Tests
{
    /// <summary>Issue 10: My Messages, new message and chat.</summary>
    public class MessagesTests
    {
        /// <summary>
        /// Returns a new session already signed in as the given e-mail; the caller owns it and
        /// disposes it with using.
        /// </summary>
        internal static AppSession SignedIn(string email)
        {
            var app = new AppSession();
            app.SignIn(email);
            return app;
        }

        internal static void MyMessages(AppSession app)
        {
            app.Do("menu");
            app.Do("tap My Messages");
            // Confirms the messages page is open inside the menu's master page before callers go
            // on to tap its buttons.
            app.Shows("MenuMaster > MyMessagesView");
        }

        // My Messages > New Message > search the name > tap the user.
        internal static void OpenChat(AppSession app, string name)
        {
            MyMessages(app);
            app.Do("tap New Message");
            app.Shows("SelectUserView");
            // Only the first word is typed as the search query, so "Bob StoneNash" searches "Bob";
            // a name without a space is typed whole. The full name is then used to tap the
            // matching row.
            app.Type("Search Registered User", name.Split(' ')[0]);
            app.Do($"tap {name}");
            app.Shows("== ChatView");
        }

        /// <summary>
        /// Types the text, submits it, and checks that the entry has been emptied and the text now
        /// renders as a message.
        /// </summary>
        internal static void Send(AppSession app, string text)
        {
            app.Type("Type a message", text);
            app.Do("tap Send");
            app.Shows("\"Type a message\": \"\"");
            app.Shows($"\"{text}\"");
        }

        /// <summary>
        /// Reads the stored conversation between two user ids, round-tripping through JSON text so
        /// tests can search the raw payload.
        /// </summary>
        internal static JsonElement Chats(string me, string other) =>
            JsonDocument.Parse(Server.Get($"MyMessages/GetUserChat/{me}/{other}").ToJsonString()).RootElement;

        /// <summary>
        /// Unread count the server holds for a user id, taken from its messageCount field.
        /// </summary>
        internal static int Unread(string id) => (int)Server.Get($"MyMessages/GetMessageCount/{id}")["messageCount"];

        /// <summary>
        /// Request body for a message from one user id to another; it starts with ReadUnRead false.
        /// </summary>
        internal static object ChatRequest(string from, string to, string text) => new { RequestId = from, ResponseId = to, IsEnable = true, Text = text, ReadUnRead = false };

        [Fact]
        public void NewMessage_ShowsUnreadWithCountAndBadge_AndOpeningItMarksItRead()
        {
            // NewUser returns the e-mail; IdOf turns it into the server id that the API helpers
            // take.
            string a = Server.NewUser("Amy", "ReedNash"), b = Server.NewUser("Bob", "StoneNash");
            // The sender's session sits in its own block so it is disposed before the recipient
            // signs in.
            using (var app = SignedIn(a))
            {
                OpenChat(app, "Bob StoneNash");
                Send(app, "Hello Bob");
                // Two Backs leave the chat and the user picker, landing on the list, where the
                // conversation now shows its last message.
                app.Do("tap Back");
                app.Do("tap Back");
                app.Shows("\"Hello Bob\"");
            }
            // One message sent and not yet opened gives the recipient a server-side unread count
            // of exactly 1.
            Assert.Equal(1, Unread(Server.IdOf(b)));

            using var bob = SignedIn(b);
            bob.Do("menu");
            // The badge is the numbered line right after the menu item, e.g. "My Messages"
            // followed by [7] "1". The check polls because the count arrives asynchronously, and
            // on failure the render is passed as the message.
            Assert.True(SpinUntil(() => Regex.IsMatch(bob.Render(), "\"My Messages\"\\s+\\[\\d+\\] \"1\"")), bob.Render());
            bob.Do("tap My Messages");
            bob.Shows("\"Hello Bob\"");
            // The row shows the sender's name, the preview and the unread count 1, in that order.
            Assert.Matches("\"Amy ReedNash\"[\\s\\S]*\"Hello Bob\"[\\s\\S]*\"1\"", bob.Render());

            bob.Do("tap Hello Bob");
            bob.Shows("== ChatView");
            bob.Shows("\"Hello Bob\"");
            // Opening the chat is what marks the message read on the server, so the count is
            // polled down to 0.
            Assert.True(SpinUntil(() => Unread(Server.IdOf(b)) == 0));
            bob.Do("tap Back");
            bob.Shows("\"Hello Bob\"");
            // After going back, no "1" may follow the preview anywhere in the render, so the row's
            // badge has to be gone.
            Assert.True(SpinUntil(() => !Regex.IsMatch(bob.Render(), "\"Hello Bob\"[\\s\\S]*\"1\"")), bob.Render());
        }

        /// <summary>
        /// Sleeps 50 ms before each check and gives up after 10 s, returning false on timeout.
        /// SignInTests also uses it.
        /// </summary>
        internal static bool SpinUntil(Func<bool> done) => SpinWait.SpinUntil(() => { Thread.Sleep(50); return done(); }, 10000);

        [Fact]
        public async Task Chat_MessagesArriveLiveBothWays()
        {
            string a = Server.NewUser("Amy", "ReedVale"), b = Server.NewUser("Bob", "StoneVale");
            string aId = Server.IdOf(a), bId = Server.IdOf(b);
            // A separate hub connection stands in for the other device, both to send and to
            // listen.
            var hub = new HubConnectionBuilder().WithUrl(Server.Url + "/chatHub").Build();
            // Completes with the raw JSON of the first broadcast that contains the app's text;
            // TrySetResult ignores any later ones.
            var heard = new TaskCompletionSource<string>();
            hub.On<JsonElement>("ReceiveMyMessage", m => { if (m.GetRawText().Contains("From the app")) heard.TrySetResult(m.GetRawText()); });
            // The hub is started before the app sends, so the broadcast cannot be missed.
            await hub.StartAsync();
            try
            {
                using var bob = SignedIn(b);
                OpenChat(bob, "Amy ReedVale");

                // Amy, on another device, sends through the server and the hub.
                var chatId = (long)Server.Post("MyMessages/GroupChat", ChatRequest(aId, bId, "Live hello"))["chatId"];
                // The message is first stored through the POST, whose chatId is then passed with
                // the same body to the hub for live delivery.
                await hub.InvokeAsync("SendMyMessage", new { FullName = "Amy ReedVale", ChatId = chatId, ChatRequestModel = ChatRequest(aId, bId, "Live hello") });
                bob.Shows("\"Live hello\"");
                // Because the chat is open when the message arrives, it is marked read and the
                // recipient's count drops to 0.
                Assert.True(SpinUntil(() => Unread(bId) == 0));

                Send(bob, "From the app");
                // Task.Delay acts as a 10 s timeout; if the delay finishes first, the assertion
                // fails.
                Assert.True(await Task.WhenAny(heard.Task, Task.Delay(10000)) == heard.Task);
                // The broadcast must name the other user's id, and the message must also be stored
                // on the server.
                Assert.Contains(aId, heard.Task.Result);
                Assert.Contains("From the app", Chats(aId, bId).GetRawText());
            }
            finally
            {
                // The hub is disposed in finally, so it is closed even when an assertion throws.
                await hub.DisposeAsync();
            }
        }

        [Fact]
        public void Favourites_ConversationAndUser_AndSearchByName()
        {
            string a = Server.NewUser("Amy", "ReedMoss"), b = Server.NewUser("Bob", "StoneMoss");
            // A third user exists only so the search can be seen filtering him out.
            Server.NewUser("Cat", "Moss");
            string aId = Server.IdOf(a), bId = Server.IdOf(b);
            // The conversation is seeded on the server, from the second user to the first, without
            // any app.
            Server.Post("MyMessages/GroupChat", ChatRequest(bId, aId, "Hi Amy"));
            using var app = SignedIn(a);
            MyMessages(app);
            app.Shows("\"Hi Amy\"");
            // Taps the numbered control just before the empty-star image, which is the star of the
            // conversation row.
            app.Do($"tap {app.Line("nonfevorite.png") - 1}");
            app.Shows("image fevorite.png");
            // The first history entry's favEnable becomes 1 once starred.
            Assert.Equal(1, (int)Server.Get($"MyMessages/GetChatHistory/{aId}")["chatHistories"][0]["favEnable"]);

            app.Do("tap New Message");
            app.Shows("\"Bob StoneMoss\"");
            app.Shows("\"Cat Moss\"");
            app.Type("Search Registered User", "Bo");
            // The query "Bo" must remove the third user; the check polls because filtering is not
            // immediate.
            Assert.True(SpinUntil(() => !app.Render().Contains("Cat Moss")), app.Render());
            app.Shows("\"Bob StoneMoss\"");
            app.Type("Search Registered User", "Zed");
            app.Shows("\"No users found.\"");
            app.Type("Search Registered User", "Bob");
            Assert.True(SpinUntil(() => !app.Render().Contains("No users found.")), app.Render());
            // The star is three numbered items before the name on the only row that matches at
            // this point.
            app.Do($"tap {Lines(app, "\"Bob StoneMoss\"")[0] - 3}");
            // The favourites list now shows Bob too.
            Assert.True(SpinUntil(() => Lines(app, "\"Bob StoneMoss\"").Count == 2), app.Render());
            Assert.Equal(bId, (string)Server.Get($"MyMessages/GetFavsUser/{aId}")["usersModel"][0]["mobUserId"]);
            // A search narrows the favourites by the same query.
            app.Type("Search Registered User", "Cat");
            // The query "Cat" hides both of his rows, and "Bob" brings both back.
            Assert.True(SpinUntil(() => Lines(app, "\"Bob StoneMoss\"").Count == 0), app.Render());
            app.Type("Search Registered User", "Bob");
            Assert.True(SpinUntil(() => Lines(app, "\"Bob StoneMoss\"").Count == 2), app.Render());

            // A tap on his row in the favourites list opens the chat; its star takes him off again.
            app.Do($"tap {Lines(app, "\"Bob StoneMoss\"")[1]}");
            app.Shows("== ChatView");
            app.Do("tap Back");
            // Second match again, three items back for its star; un-starring leaves one match, the
            // row in the list of all users.
            app.Do($"tap {Lines(app, "\"Bob StoneMoss\"")[1] - 3}");
            Assert.True(SpinUntil(() => Lines(app, "\"Bob StoneMoss\"").Count == 1), app.Render());
            // With no favourites left, the server reports responseCode "404".
            Assert.Equal("404", (string)Server.Get($"MyMessages/GetFavsUser/{aId}")["responseCode"]);
        }

        /// <summary>
        /// Line numbers of every rendered "[n] text" line whose text contains the given string, in
        /// render order; empty when nothing matches.
        /// </summary>
        internal static List<int> Lines(AppSession app, string text) =>
            Regex.Matches(app.Render(), @"\[(\d+)\] ([^\n]*)").Where(m => m.Groups[2].Value.Contains(text)).Select(m => int.Parse(m.Groups[1].Value)).ToList();

        [Fact]
        public void MyMessages_WithNoConversations_ShowsNoChatsFound()
        {
            // A fresh user has no conversations, so the list shows its empty-state message.
            using var app = SignedIn(Server.NewUser("Amy", "ReedHart"));
            MyMessages(app);
            app.Shows("\"No chats found.\"");
        }

        [Fact]
        public void ChatPush_RefreshesTheOpenConversationsList()
        {
            string a = Server.NewUser("Amy", "ReedPush"), b = Server.NewUser("Bob", "StonePush");
            using var app = SignedIn(b);
            MyMessages(app);
            // The empty state is checked first so that the refresh after the push can be seen.
            app.Shows("\"No chats found.\"");
            // The message exists on the server before the push arrives, so the refresh has
            // something to load.
            Server.Post("MyMessages/GroupChat", ChatRequest(Server.IdOf(a), Server.IdOf(b), "Pushed hello"));
            // Builds a Firebase messaging intent whose extras carry the notification type, body,
            // sender id and title.
            var intent = new Android.Content.Intent("com.google.firebase.MESSAGING_EVENT");
            intent.PutExtra("NotificationType", "1");
            intent.PutExtra("Body", "Pushed hello");
            intent.PutExtra("UserId", Server.IdOf(a));
            intent.PutExtra("title", "Amy ReedPush");
            // Runs the app's Firebase service on the phone with that intent, as a real push
            // delivery would.
            app.Phone.RunService(() => new DaldaRex.Droid.MyFirebaseMessagingService().HandleIntent(intent));
            app.Shows("\"Pushed hello\"");
            // The refreshed row shows the preview followed by an unread count of 1.
            Assert.Matches("\"Pushed hello\"[\\s\\S]*\"1\"", app.Render());
        }

        [Fact]
        public void Offline_NewMessageAndSend_ShowTheNoConnectionAlert()
        {
            string a = Server.NewUser("Amy", "ReedKent");
            Server.NewUser("Bob", "StoneKent");
            using var app = SignedIn(a);
            OpenChat(app, "Bob StoneKent");
            // An empty file named offline in the session folder puts the session offline; Send
            // then shows an alert instead of sending.
            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            app.Type("Type a message", "Not sent");
            app.Do("tap Send");
            app.Shows("-- alert");
            app.Do("ok");
            // The marker is removed so the two Backs run while online, then recreated before New
            // Message.
            File.Delete(Path.Combine(app.Dir, "offline"));
            app.Do("tap Back");
            app.Do("tap Back");
            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            app.Do("tap New Message");
            app.Shows("-- alert");
            app.Do("ok");
            // The alert keeps the app from opening the user picker.
            Assert.DoesNotContain("SelectUserView", app.Render());
            // Nothing reached the server, so the chat history lookup answers "404".
            Assert.Equal("404", (string)Server.Get($"MyMessages/GetChatHistory/{Server.IdOf(a)}")["responseCode"]);
        }
    }
}
