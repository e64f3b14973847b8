/*
 * Tests discussions end to end: test discussions reached from the dashboard, custom discussions
 * with invitations, responses, flags, blocks and live delivery through the SignalR chat hub. Other
 * plays the second user with its own account and hub connection. It records every payload of three
 * hub methods as text, and posts and creates discussions by calling the server directly,
 * broadcasting each post over the hub the way the app would. TapNear picks tap targets by where
 * they sit in the rendering relative to a line of anchor text. HubReady waits for the app's own
 * hub connection before a test depends on live messages. Messages, Invites and Names read server
 * state back for assertions.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace DaldaRex.Tests
{
    public class DiscussionsTests
    {
        // The other user's app: its own server calls, and the hub messages it receives.
        sealed class Other : IDisposable
        {
            /// <summary>
            /// Name is first plus last name as the app displays it, used in screen checks such as
            /// "Reply " + Name.
            /// </summary>
            public readonly string Email, Id, Name;
            /// <summary>
            /// Filled by hub callbacks and read by Hears on the test thread, so both sides lock it.
            /// </summary>
            readonly List<string> heard = new List<string>();
            readonly HubConnection hub = new HubConnectionBuilder().WithUrl(Server.Url + "/chatHub").Build();

            public Other(string first)
            {
                // A random last name keeps each Other distinct from users made by other tests or
                // earlier runs.
                var last = "Lee" + Random.Shared.Next(1000, 9999);
                Email = Server.NewUser(first, last);
                Id = Server.IdOf(Email);
                Name = first + " " + last;
                // Each recorded entry starts with the hub method that delivered it, followed by
                // the raw JSON payload. Handlers are registered before the connection starts.
                foreach (var name in new[] { "ReceiveMessage", "ReceiveFlag", "ReceiveDiscussionInvite" })
                    hub.On<JsonElement>(name, m => { lock (heard) heard.Add(name + " " + m.GetRawText()); });
                hub.StartAsync().Wait();
            }

            /// <summary>
            /// Polls for up to 10 seconds for any recorded payload containing the text, and fails
            /// with that text as the message.
            /// </summary>
            public void Hears(string text) => Assert.True(SpinWait.SpinUntil(() => { lock (heard) return heard.Any(h => h.Contains(text)); }, 10000), text);

            public long Post(string text, int tdef = 0, long custom = 0, long msgId = 0)
            {
                // A msgId of 0 posts a new top-level message in the discussion chosen by tdef or
                // custom. Any other value posts a response to that message.
                var r = msgId == 0
                    ? Server.Post("MyDiscussion/InsertMyDiscussionMessage", new { UserId = Id, TDefId = tdef, CustomDiscussionId = custom, Message = text })
                    : Server.Post("MyDiscussion/InsertMyDiscussionResponse", new { MsgId = msgId, RepondedUserId = Id, RespondedMessage = text });
                // The hub copy carries the same text and discussion, with category ids fixed at 0
                // and IsRespond set for responses.
                var request = new { UserId = Id, CatId = 0, SubCatId = 0, TDefId = tdef, CustomDiscussionId = custom, Message = text, IsRespond = msgId != 0, MsgId = msgId };
                // The broadcast uses the ids the server just returned, so receivers can attach it
                // to the stored record.
                hub.InvokeAsync("SendMessage", new { FullName = Name, MessageId = (long)r["messageId"], ResponseId = (long)r["responseId"], DiscussionMessageRequest = request }).Wait();
                // Returns the id callers need next: Post("Question one", custom: c) returns a
                // message id m, and Post("Answer one", msgId: m) adds a response under it.
                return msgId == 0 ? (long)r["messageId"] : (long)r["responseId"];
            }

            /// <summary>
            /// The server's messageId field is returned as the new discussion's id, and tests pass
            /// it as `custom` to Post and Messages.
            /// </summary>
            public long Custom(string name, params string[] invited) => (long)Server.Post("MyDiscussion/CreateCustomDiscussion",
                new { DiscussionName = name, SignId = Id, InviteUserModels = invited.Select(i => new { InvitationUserId = i }) })["messageId"];

            public void Dispose() => hub.DisposeAsync().AsTask().Wait();
        }

        static JsonArray Invites(string userId) => Server.Get("MyDiscussion/GetInvitationDiscussionList/" + userId)["invitationListModels"].AsArray();

        /// <summary>
        /// Accepts every pending invitation, so the invited user can open the discussion from My
        /// Discussions.
        /// </summary>
        static void AcceptAll(string userId)
        {
            foreach (var i in Invites(userId))
                Server.Post("MyDiscussion/AcceptDeclineInvitation", new { InviteId = (long)i["inviteId"], Accept = true });
        }

        /// <summary>
        /// Path order is 0/0/tdef/custom/0. A test discussion is read with custom 0 and its tdef,
        /// and a custom discussion with tdef 0.
        /// </summary>
        static JsonArray Messages(long custom, int tdef = 0) =>
            Server.Get($"MyDiscussion/GetDiscussionMessage/0/0/{tdef}/{custom}/0")["DiscussionModels"].AsArray();

        /// <summary>
        /// Joining with "|" lets one string check both content and order, for example "Hi from
        /// Bob|Hi from Ann".
        /// </summary>
        static string Names(JsonArray list, string key) => string.Join("|", list.Select(x => (string)x[key]));

        // Taps the first line holding `target` before (or after) the line holding `anchor`.
        static void TapNear(AppSession app, string anchor, string target, bool after)
        {
            var lines = app.Render().Split('\n').ToList();
            // Finds the first line containing the anchor.
            var at = lines.FindIndex(l => l.Contains(anchor));
            Assert.True(at >= 0, anchor);
            // After: searches forward from the anchor line. Before: searches backward from it. The
            // anchor line itself is included either way, so a target on the same line is found.
            var i = after ? lines.FindIndex(at, l => l.Contains(target)) : lines.FindLastIndex(at, l => l.Contains(target));
            Assert.True(i >= 0, target);
            // Taps by the bracketed number on the chosen line, the session's handle for that
            // element.
            app.Do("tap " + Regex.Match(lines[i], @"\[(\d+)\]").Groups[1].Value);
        }

        static AppSession SignedIn(string email)
        {
            var app = new AppSession();
            app.SignIn(email);
            return app;
        }

        static void OpenMyDiscussion(AppSession app, string name)
        {
            app.Do("menu");
            app.Do("tap My Discussions");
            app.Shows(name);
            app.Do("tap " + name);
            app.Shows("MyDiscussionView");
            // Waits for the app's hub so messages sent next can arrive live.
            HubReady();
        }

        static void HubReady() => Assert.True(SpinWait.SpinUntil(() =>
            DaldaRex.Services.SignalRService.hubConnection?.State == HubConnectionState.Connected, 10000));

        static void Send(AppSession app, string text)
        {
            // app.Line finds the entry's line so the text is typed into it.
            app.Do($"type {app.Line("entry")} {text}");
            app.Do("tap Send");
        }

        [Fact]
        public void PostInATestDiscussion_ShowsTheMessageAndSendsItLive()
        {
            using var other = new Other("Bob");
            using var app = SignedIn(Server.NewUser("Ann"));
            app.Shows("Breakfast Habits");
            // The tappable layout holding the test is the last one above its title.
            TapNear(app, "\"Breakfast Habits\"", "StackLayout (tap)", false);
            app.Shows("MyDiscussionView (modal)");
            app.Shows("\"Breakfast Habits\"");
            HubReady();

            // A random suffix keeps this text unique, so finding it on the server and in the hub
            // proves this post arrived.
            var text = "Tea or coffee " + Guid.NewGuid().ToString("N")[..6];
            Send(app, text);
            app.Shows(text);
            // Test definition 101 is the discussion this test opened.
            Assert.Contains(text, Names(Messages(0, 101), "message"));
            other.Hears(text);
        }

        [Fact]
        public void AMessageOfTheOtherUser_ShowsLive_AndTheResponseReachesThem()
        {
            using var other = new Other("Bob");
            var ann = Server.NewUser("Ann");
            var custom = other.Custom("Live talk", Server.IdOf(ann));
            AcceptAll(Server.IdOf(ann));
            using var app = SignedIn(ann);
            OpenMyDiscussion(app, "Live talk");

            other.Post("Anyone here?", custom: custom);
            app.Shows("Anyone here?");
            TapNear(app, "Anyone here?", "\"Reply\"", true);
            app.Shows("Reply " + other.Name);
            Send(app, "Yes, me");
            app.Shows("\"Yes, me\"");
            // The reply is stored as the first response under the other user's message.
            Assert.Equal("Yes, me", (string)Messages(custom)[0]["discussionRespondModels"][0]["message"]);
            other.Hears("Yes, me");
            // The reply bar closes once the reply is sent.
            app.DoesNotShow("Reply " + other.Name);
        }

        [Fact]
        public void Responses_ExpandAndCollapse()
        {
            using var other = new Other("Bob");
            var custom = other.Custom("Threads");
            var msg = other.Post("Question one", custom: custom);
            other.Post("Answer one", msgId: msg);
            using var app = SignedIn(other.Email);
            OpenMyDiscussion(app, "Threads");
            app.Shows("Question one");
            // Responses stay hidden until their message is expanded.
            app.DoesNotShow("Answer one");
            TapNear(app, "Question one", "image expand.png", true);
            app.Shows("Answer one");
            TapNear(app, "Question one", "image collapsed.png", true);
            app.DoesNotShow("Answer one");
        }

        [Fact]
        public void FlagAMessageAndAResponse_MarksThemOnTheServerAndLive()
        {
            using var other = new Other("Bob");
            var ann = Server.NewUser("Ann");
            var custom = other.Custom("Flags", Server.IdOf(ann));
            AcceptAll(Server.IdOf(ann));
            var msg = other.Post("Rude message", custom: custom);
            other.Post("Rude answer", msgId: msg);
            using var app = SignedIn(ann);
            OpenMyDiscussion(app, "Flags");

            // The ellipsis sits above the message text, so it is searched before the anchor, while
            // the menu item Report appears after it.
            TapNear(app, "Rude message", "image ellipsis", false);
            TapNear(app, "Rude message", "\"Report\"", true);
            Assert.True((bool)Messages(custom)[0]["flag"]);
            // The report records who flagged the message, here the signed-in user.
            Assert.Equal(Server.IdOf(ann), (string)Messages(custom)[0]["markUserId"]);
            // The other user's hub must receive the flagged payload.
            other.Hears("\"flag\":true");

            TapNear(app, "Rude message", "image expand.png", true);
            TapNear(app, "Rude answer", "image ellipsis", false);
            TapNear(app, "Rude answer", "\"Report\"", true);
            Assert.True((bool)Messages(custom)[0]["discussionRespondModels"][0]["flag"]);
            TapNear(app, "Rude answer", "image ellipsis", false);
            // Reopening the menu shows the flag icon for the reported response.
            app.Shows("image flag.png");
        }

        [Fact]
        public void BlockAUserFromADiscussion_RestrictsThemOnTheServer()
        {
            using var other = new Other("Bob");
            var ann = Server.NewUser("Ann");
            var custom = other.Custom("Blocking", Server.IdOf(ann));
            AcceptAll(Server.IdOf(ann));
            other.Post("Spam spam", custom: custom);
            using var app = SignedIn(ann);
            OpenMyDiscussion(app, "Blocking");

            TapNear(app, "Spam spam", "image ellipsis", false);
            TapNear(app, "Spam spam", "\"Block\"", true);
            app.Shows($"Are you sure you want to block {other.Name}?");
            app.Do("Yes");
            // Blocking writes the poster's id into the signed-in user's blocked list on the
            // server.
            Assert.Contains(other.Id, Names(Server.Get("MyMessages/GetBlockedUsers/" + Server.IdOf(ann))["blockUserModels"].AsArray(), "blockedUserId"));
            TapNear(app, "Spam spam", "image ellipsis", false);
            app.Shows("image block.png");
        }

        [Fact]
        public void MyDiscussions_ListsTheDiscussionsAndOpensOne()
        {
            using var other = new Other("Bob");
            other.Post("Morning thoughts", tdef: 103);
            using var app = SignedIn(other.Email);
            OpenMyDiscussion(app, "Dream Destinations");
            app.Shows("\"Dream Destinations\"");
            app.Shows("Morning thoughts");
        }

        [Fact]
        public void AnEmptyDiscussion_ShowsNoError()
        {
            using var other = new Other("Bob");
            other.Custom("Quiet room");
            using var app = SignedIn(other.Email);
            OpenMyDiscussion(app, "Quiet room");
            app.Shows("\"Quiet room\"");
            // Neither an alert (lines starting "-- ") nor any row may appear.
            Assert.DoesNotContain("-- ", app.Render());
            Assert.DoesNotContain("row", app.Render());
        }

        [Fact]
        public void DiscussionErrors_EmptyTextBlockedReplyAndOffline()
        {
            using var other = new Other("Bob");
            var ann = Server.NewUser("Ann");
            var custom = other.Custom("Errors", Server.IdOf(ann));
            AcceptAll(Server.IdOf(ann));
            other.Post("Hello Ann", custom: custom);
            // The poster blocks the invited user on the server, so that user's replies must be
            // refused.
            Server.Post("MyMessages/MarkRestrictedUser", new { SignUserId = other.Id, ReceiverUserId = Server.IdOf(ann), Block = true });
            using var app = SignedIn(ann);
            OpenMyDiscussion(app, "Errors");

            app.Do("tap Send");
            // Sending with an empty entry stores nothing, and the discussion still has one
            // message.
            Assert.Single(Messages(custom));

            TapNear(app, "Hello Ann", "\"Reply\"", true);
            app.Shows("You can't send messages in this chat.");
            app.Do("ok");
            app.DoesNotShow("Reply " + other.Name);

            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            Send(app, "Nobody hears this");
            app.Shows("No internet connection.");
            app.Do("ok");
            // The offline send stores nothing either.
            Assert.Single(Messages(custom));
        }

        [Fact]
        public void CreateACustomDiscussion_InvitesTheUserAndOpensIt()
        {
            using var bob = new Other("Bob");
            using var app = SignedIn(Server.NewUser("Ann"));
            app.Do("menu");
            app.Do("tap Custom Discussion");
            app.Type("Discussion", "Weekend plans");
            app.Do($"type {app.Line("search")} {bob.Name}");
            app.Shows(bob.Name);
            // The user is picked from the search results by tapping their name after the list
            // line, which ticks the checkbox.
            TapNear(app, "] list", $"\"{bob.Name}\"", true);
            app.Shows("checkbox [x]");
            app.Do("tap Create Discussion");
            app.Shows("MyDiscussionView (modal)");
            app.Shows("\"Weekend plans\"");

            var invite = Assert.Single(Invites(bob.Id));
            Assert.Equal("Weekend plans", (string)invite["customDicussionName"]);
            Assert.StartsWith("Ann Lee", (string)invite["invitedByName"]);
            // Creating the discussion must push a notification to the invited user, as shown in
            // the server log.
            Assert.Contains($"PUSH to user {bob.Id}", Server.Log);
            // The invitee's hub must get a payload containing its own id.
            bob.Hears(bob.Id);

            Send(app, "Saturday?");
            app.Shows("\"Saturday?\"");
            Assert.Single(Messages((long)invite["customDiscussionId"]));
        }

        [Fact]
        public void PendingInvitations_ShowAsTheMenuBadge()
        {
            using var ann = new Other("Ann");
            var bob = Server.NewUser("Bob");
            ann.Custom("Badge one", Server.IdOf(bob));
            ann.Custom("Badge two", Server.IdOf(bob));
            using var app = SignedIn(bob);
            app.Do("menu");
            var menu = app.Render();
            // The badge line directly under Discussion Requests counts the two pending
            // invitations.
            Assert.Matches(@"""Discussion Requests""\n\s*\[\d+\] ""2""", menu);
        }

        [Fact]
        public void AcceptOneInvitationAndDeclineAnother()
        {
            using var ann = new Other("Ann");
            var bob = Server.NewUser("Bob");
            var kept = ann.Custom("Book club", Server.IdOf(bob));
            ann.Custom("Not for me", Server.IdOf(bob));
            using var app = SignedIn(bob);
            app.Do("menu");
            app.Do("tap Discussion Requests");
            app.Shows("Invited by " + ann.Name);

            // Accepting opens the discussion straight away.
            TapNear(app, "Book club", "button \"Accept\"", true);
            app.Shows("MyDiscussionView (modal)");
            app.Shows("\"Book club\"");
            app.Do("tap Back");
            app.Shows("DiscussionRequestView");
            TapNear(app, "Not for me", "button \"Decline\"", true);
            app.Shows("No records found.");
            // Once one invitation is accepted and the other declined, none are left pending.
            Assert.Empty(Invites(Server.IdOf(bob)));

            app.Do("menu");
            app.Do("tap My Discussions");
            app.Shows("Book club");
            app.DoesNotShow("Not for me");
            // The server's menu list has the accepted discussion as its first entry.
            Assert.Equal(kept, (long)Server.Get("MyDiscussion/GetMenuDiscussions/" + Server.IdOf(bob))["menuDiscussionModels"][0]["customDicussionId"]);
        }

        [Fact]
        public void BothUsersPostInACustomDiscussion()
        {
            using var ann = new Other("Ann");
            var bob = Server.NewUser("Bob");
            var custom = ann.Custom("Pair talk", Server.IdOf(bob));
            AcceptAll(Server.IdOf(bob));
            using var app = SignedIn(bob);
            OpenMyDiscussion(app, "Pair talk");

            Send(app, "Hi from Bob");
            app.Shows("\"Hi from Bob\"");
            ann.Hears("Hi from Bob");
            ann.Post("Hi from Ann", custom: custom);
            app.Shows("\"Hi from Ann\"");
            Assert.Equal("Hi from Bob|Hi from Ann", Names(Messages(custom), "message"));
        }

        [Fact]
        public void CreatingWithNoUserPicked_ShowsTheMessage_AndWithNoNameTheServers()
        {
            using var bob = new Other("Bob");
            using var app = SignedIn(Server.NewUser("Ann"));
            app.Do("menu");
            app.Do("tap Custom Discussion");
            app.Type("Discussion", "Lonely");
            app.Do("tap Create Discussion");
            // With no user picked, the app refuses before calling the server.
            app.Shows("Please select at least one user.");
            app.Do("ok");

            // With a user picked but the name cleared, the server's message is shown and no
            // invitation is created.
            app.Type("Discussion", "");
            app.Do($"type {app.Line("search")} {bob.Name}");
            app.Shows(bob.Name);
            TapNear(app, "] list", $"\"{bob.Name}\"", true);
            app.Do("tap Create Discussion");
            app.Shows("Enter a name for the discussion.");
            app.Do("ok");
            Assert.Empty(Invites(bob.Id));
        }
    }
}
