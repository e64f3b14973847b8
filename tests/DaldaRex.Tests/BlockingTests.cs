/*
 * End-to-end tests for chat reporting and blocking. Each test makes a fresh pair of users on the
 * test server and posts one message from the sender. It then signs the receiver into an app
 * session with that chat open. Assertions read both the rendered screen and the server's
 * MyMessages endpoints, so each tap is checked against its stored effect. Some tests set a block
 * on the server directly, to see how the app reacts to a restriction it did not make itself.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;
using static DaldaRex.Tests.MessagesTests;

namespace DaldaRex.Tests
{
    /// <summary>Issue 11: report chat messages, block users, the blocked list.</summary>
    public class BlockingTests
    {
        // Amy has written to Bob; Bob signs in and opens their chat.
        static (AppSession Bob, string AmyId, string BobId) BobInChatWithAmy(string amy, string text = "Hi Bob")
        {
            // The receiver's last name is "Block" plus the sender's suffix. Each test passes its
            // own suffix, so every test gets separate users and a separate chat, and blocks from
            // one test never reach another.
            string bob = Server.NewUser("Bob", "Block" + amy), aId = Server.IdOf(Server.NewUser("Amy", amy)), bId = Server.IdOf(bob);
            // The message is stored before sign-in, so the chat already exists and is listed when
            // the receiver opens the app.
            Server.Post("MyMessages/GroupChat", ChatRequest(aId, bId, text));
            var app = SignedIn(bob);
            OpenChat(app, "Amy " + amy);
            // Waiting for the quoted message makes sure the chat has loaded before any test taps
            // inside it.
            app.Shows($"\"{text}\"");
            return (app, aId, bId);
        }

        /// <summary>
        /// Returns the blocked-user response as raw JSON. Tests only look for substrings in it: "No
        /// blocked users." when the list is empty, or a blocked user's id.
        /// </summary>
        static string Blocked(string id) => Server.Get($"MyMessages/GetBlockedUsers/{id}").ToJsonString();

        static void InputReplaced(AppSession app)
        {
            // Both checks are needed: the notice alone could come from an alert while the message
            // entry is still there.
            app.Shows("\"You can't send messages in this chat.\"");
            app.DoesNotShow("Type a message");
        }

        static void BlockList(AppSession app)
        {
            // Two Backs leave the chat and then the list it was opened from, reaching the screen
            // that has the menubar.
            app.Do("tap Back");
            app.Do("tap Back");
            app.Do("tap menubar");
            app.Do("tap Block List");
            app.Shows("== BlockedUserView");
        }

        [Fact]
        public void Report_AMessage_ShowsItFlagged()
        {
            var (bob, aId, bId) = BobInChatWithAmy("Ruiz", "Rude words");
            using (bob)
            {
                bob.Do("tap ellipsis");
                // Before reporting, the menu shows the unflagged icon; after Report, the reopened
                // menu must show the flag icon.
                bob.Shows("unflag.png");
                bob.Do("tap Report");
                bob.Shows("Objectionable content is not allowed.");
                bob.Do("tap ellipsis");
                bob.Shows("image flag.png");
                // The server copy of the chat, read from the receiver's side, must carry the
                // report as well.
                Assert.Contains("\"flagReport\":true", Chats(bId, aId).GetRawText());
            }
        }

        [Fact]
        public async Task Report_ByTheOtherUser_ShowsLiveInTheSendersChat()
        {
            var (bob, aId, bId) = BobInChatWithAmy("Weiss");
            // A separate hub connection stands in for the other user's device, which broadcasts
            // the flag.
            var hub = new HubConnectionBuilder().WithUrl(Server.Url + "/chatHub").Build();
            await hub.StartAsync();
            using (bob)
            {
                Send(bob, "Mine");
                // The notice is absent before the flag arrives, so its later appearance can only
                // come from the live flag.
                bob.DoesNotShow("Objectionable content");
                // Takes the chatId of the last entry in the chat, which the test treats as the
                // message just sent.
                var chatId = Chats(aId, bId).GetProperty("chatModels").EnumerateArray().Last().GetProperty("chatId").GetInt64();
                var flag = new { ChatId = chatId, Flag = true, SignId = aId };
                // The flag is stored on the server first and then broadcast over the hub; the app
                // has to show the notice with no action by the user.
                Assert.Equal("200", (string)Server.Post("MyMessages/MarkChatFlag", flag)["responseCode"]);
                await hub.InvokeAsync("SendChatFlag", flag);
                bob.Shows("Objectionable content is not allowed.");
            }
            await hub.DisposeAsync();
        }

        [Fact]
        public void Block_FromTheChatMenuAndFromAMessageCell_ReplacesTheInputAndListsTheUser()
        {
            var (bob, aId, bId) = BobInChatWithAmy("Ortiz");
            using (bob)
            {
                bob.Do("tap menubar");
                bob.Do("tap Block");
                bob.Shows("Are you sure you want to block Amy Ortiz?");
                // Answering No must leave the entry in place and the server's blocked list empty.
                bob.Do("No");
                bob.Shows("Type a message");
                Assert.Contains("No blocked users.", Blocked(bId));

                bob.Do("tap menubar");
                bob.Do("tap Block");
                bob.Do("Yes");
                InputReplaced(bob);
                BlockList(bob);
                bob.Shows("\"Amy Ortiz\"");
                Assert.Contains(aId, Blocked(bId));
            }

            // A second, fresh pair of users, so blocking from a message cell's menu starts from an
            // unblocked chat.
            var (bob2, a2, b2) = BobInChatWithAmy("Lopez");
            using (bob2)
            {
                bob2.Do("tap ellipsis");
                bob2.Do("tap Block");
                bob2.Do("Yes");
                InputReplaced(bob2);
                BlockList(bob2);
                bob2.Shows("\"Amy Lopez\"");
                Assert.Contains(a2, Blocked(b2));
            }
        }

        [Fact]
        public void Unblock_NoKeepsTheUser_YesLetsThemChatAgain()
        {
            var (bob, aId, bId) = BobInChatWithAmy("Silva");
            using (bob)
            {
                // The block is written straight to the server, receiver blocking sender, so the
                // list shows it with nothing done in the app.
                Server.Post("MyMessages/MarkRestrictedUser", new { SignUserId = bId, ReceiverUserId = aId, Block = true });
                BlockList(bob);
                bob.Shows("\"Amy Silva\"");
                bob.Do("tap Unblock");
                bob.Shows("Are you sure you want to unblock Amy Silva?");
                bob.Do("No");
                bob.Shows("\"Amy Silva\"");
                Assert.Contains(aId, Blocked(bId));

                bob.Do("tap Unblock");
                bob.Do("Yes");
                bob.Shows("\"No records found.\"");
                Assert.Contains("No blocked users.", Blocked(bId));

                bob.Do("tap Back");
                // Back returns to the chat list, and the chat is reopened by tapping its last
                // message, the default text of the helper.
                bob.Do("tap Hi Bob");
                bob.Shows("== ChatView");
                Send(bob, "Friends again");
                Assert.Contains("Friends again", Chats(bId, aId).GetRawText());
            }
        }

        [Fact]
        public void Send_ToAUserWhoBlockedYou_IsRefusedAndReplacesTheInput()
        {
            var (bob, aId, bId) = BobInChatWithAmy("Costa");
            using (bob)
            {
                // The reverse block, sender blocking receiver, so the app only learns of it when a
                // send is refused.
                Server.Post("MyMessages/MarkRestrictedUser", new { SignUserId = aId, ReceiverUserId = bId, Block = true });
                bob.Type("Type a message", "Still there?");
                bob.Do("tap Send");
                bob.Shows("-- alert");
                bob.Shows("You can't send messages in this chat.");
                bob.Do("ok");
                InputReplaced(bob);
                // The refused message must not be stored in the chat.
                Assert.DoesNotContain("Still there?", Chats(bId, aId).GetRawText());
            }
        }
    }
}
