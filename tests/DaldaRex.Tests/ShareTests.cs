/*
 * Tests of the share panel. SharePath opens the panel three times from a page's share control and
 * checks the results: Facebook through the plugin's LastShared content, Twitter through a line in
 * the server log, and Copy Link through the clipboard line in the render. The expected text and
 * link come from the Share endpoints for the same test id, and the panel must close after each
 * share.
 */
using DaldaRex.CommonHelper;
using Plugin.FacebookClient;
using Xunit;

namespace DaldaRex.Tests
{
    public class ShareTests
    {
        /// <summary>
        /// Share text the server holds for a test id.
        /// </summary>
        static string SpreadText(int id) => (string)Server.Get("Share/GetShareSpread/" + id)["spreads"]["spreadText"];

        /// <summary>
        /// Share link for a test id, read from the url field.
        /// </summary>
        static string Link(int id) => (string)Server.Get("Share/GetFacebookSharing/0/" + id)["url"];

        /// <summary>
        /// Returns the rendered line numbered one after the channel label, which is its toggle; a
        /// label at [20] gives the line starting "[21] ". First throws when no such line exists.
        /// </summary>
        static string Switch(AppSession app, string channel)
        {
            var n = app.Line(channel) + 1;
            return app.Render().Split('\n').First(l => l.TrimStart().StartsWith($"[{n}] "));
        }

        /// <summary>
        /// Returns the output of Do, which tests search for a toast.
        /// </summary>
        static string Spread(AppSession app) => app.Do("tap button \"Spread\"");

        // The panel's jobs on one page: Facebook, Twitter, Copy Link and Cancel, each from the page's share icon.
        static void SharePath(AppSession app, Action open, int testId)
        {
            // Expected text and link are fetched before the panel opens.
            var text = SpreadText(testId);
            var link = Link(testId);
            open();
            app.Shows("Copy Link");
            SurveyTests.Tap(app, "Facebook", 1);
            Spread(app);
            // Polls until the shared link matches; the quote must equal the server's share text.
            Assert.True(SpinWait.SpinUntil(() => CrossFacebookClient.Current.LastShared?.ContentLink.ToString() == link, 10000));
            Assert.Equal(text, CrossFacebookClient.Current.LastShared.Quote);
            app.DoesNotShow("Copy Link");

            // Records the log length so only entries written after this point are searched.
            var logged = Server.Log.Length;
            open();
            SurveyTests.Tap(app, "Twitter", 1);
            Spread(app);
            // The Twitter share is logged as the text and the link, separated by a space.
            Assert.True(SpinWait.SpinUntil(() => Server.Log.Substring(logged).Contains($"Twitter share: {text} {link}"), 10000));
            app.DoesNotShow("Copy Link");

            open();
            app.Do("tap Copy Link");
            // Copy Link puts the text, a space and the link on the clipboard.
            app.Shows($"-- clipboard: \"{text} {link}\"");
            app.Do("tap Cancel");
            app.DoesNotShow("Copy Link");
        }

        [Fact]
        public void Dashboard_SharesTheRowsTest()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            app.Shows("Dream Destinations");
            // The -4 offset passed to SurveyTests.Tap reaches the row's share control.
            SharePath(app, () => SurveyTests.Tap(app, "Dream Destinations", -4), 103);
        }

        [Fact]
        public void CategoryPage_SharesATestRowsTest()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            app.Shows("Food & Drink");
            app.Do("tap Food & Drink");
            app.Shows("Breakfast Habits");
            SharePath(app, () => SurveyTests.Tap(app, "Breakfast Habits", -4), 101);
        }

        [Fact]
        public void TestPage_SharesTheTest_WithTheTextTyped()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            SurveyTests.OpenTest(app, "Breakfast Habits", "1.How often");
            SharePath(app, () => SurveyTests.Tap(app, "image share"), 101);

            SurveyTests.Tap(app, "image share");
            // Text typed into the spread field replaces the server text in the copied string.
            app.Type("*Spread Text Field*", "Try this one");
            app.Do("tap Copy Link");
            app.Shows($"-- clipboard: \"Try this one {Link(101)}\"");
        }

        [Fact]
        public void CompletionPage_SharesTheCompletedTest()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            // A test with no questions is skipped straight to its completion page, whose share
            // control is used.
            SurveyTests.OpenTest(app, "Gadget Check", "No questions are available for this test.");
            app.Do("tap Skip");
            app.Shows("Thanks for taking Gadget Check!");
            SharePath(app, () => SurveyTests.Tap(app, "image share"), 105);
        }

        [Fact]
        public void Channels_AtMostOneIsOn_AndNoneOrSlydeSharesNothing()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            app.Shows("Dream Destinations");
            SurveyTests.Tap(app, "Dream Destinations", -4);
            // One channel starts switched on and Facebook off; each tap moves the single "on" to
            // the tapped channel.
            Assert.Contains("switchon", Switch(app, "Slyde"));
            Assert.Contains("switchoff", Switch(app, "Facebook"));
            SurveyTests.Tap(app, "Facebook", 1);
            Assert.Contains("switchoff", Switch(app, "Slyde"));
            Assert.Contains("switchon", Switch(app, "Facebook"));
            SurveyTests.Tap(app, "Twitter", 1);
            Assert.Contains("switchoff", Switch(app, "Facebook"));
            Assert.Contains("switchon", Switch(app, "Twitter"));
            SurveyTests.Tap(app, "Twitter", 1);
            // Tapping the active channel again leaves no channel on at all.
            Assert.DoesNotContain("switchon", app.Render());

            // Spreading with no channel on, or with the starting channel, shows no toast, leaves
            // LastShared as the same object and keeps the panel open.
            var shared = CrossFacebookClient.Current.LastShared;
            Assert.DoesNotContain("toast", Spread(app));
            SurveyTests.Tap(app, "Slyde", 1);
            Assert.DoesNotContain("toast", Spread(app));
            Assert.Same(shared, CrossFacebookClient.Current.LastShared);
            app.Shows("Copy Link");
        }

        [Fact]
        public void Offline_SpreadAndCopyLinkShowTheNoConnectionAlert_AndWithoutTwitterAToast()
        {
            using var app = new AppSession();
            SurveyTests.SignedIn(app);
            SurveyTests.OpenTest(app, "Breakfast Habits", "1.How often");
            SurveyTests.Tap(app, "image share");
            SurveyTests.Tap(app, "Facebook", 1);
            // The offline marker file makes both Spread and Copy Link show the no-connection
            // alert.
            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            Spread(app);
            app.Shows("No internet connection.");
            app.Do("ok");
            app.Do("tap Copy Link");
            app.Shows("No internet connection.");
            app.Do("ok");
            // Nothing reached the clipboard and the panel stayed open.
            Assert.Null(app.Phone.Clipboard);
            app.Shows("Copy Link");

            File.Delete(Path.Combine(app.Dir, "offline"));
            // Back online, the no-twitter marker makes a Twitter spread show the app-not-installed
            // text.
            File.WriteAllText(Path.Combine(app.Dir, "no-twitter"), "");
            SurveyTests.Tap(app, "Twitter", 1);
            Spread(app);
            app.Shows(Constants.ApplicationNotInstalledText);
        }
    }
}
