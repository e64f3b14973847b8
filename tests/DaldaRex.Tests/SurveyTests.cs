/*
 * Runs survey flows end to end through an app session, against a server whose data the tests also
 * seed and read back directly. Each test signs in a fresh user, opens a survey from the dashboard
 * and steps through its questions by tapping rendered screen lines. Some tests then check screen
 * text, and others check the answers the server stored for the user. A few tests reach into the
 * view models or the local database on the UI thread, either to act faster than taps can or to
 * corrupt the saved token.
 */
using DaldaRex.CommonHelper;
using DaldaRex.ViewModel;
using DaldaRex.Views;
using Xamarin.Forms;
using Xunit;

namespace DaldaRex.Tests
{
    public class SurveyTests
    {
        /// <summary>
        /// Creates a new server user, signs in, and returns the server id that the Answered and
        /// Marked helpers need.
        /// </summary>
        internal static string SignedIn(AppSession app)
        {
            var email = Server.NewUser();
            app.SignIn(email);
            return Server.IdOf(email);
        }

        internal static void OpenTest(AppSession app, string name, string firstQuestion)
        {
            app.Shows(name);
            app.Do("tap " + name);
            app.Shows(firstQuestion);
        }

        /// <summary>
        /// Taps by line number: app.Line finds the screen line holding the text, and offset moves
        /// below it, so an offset of 3 taps the third line after a heading.
        /// </summary>
        internal static void Tap(AppSession app, string text, int offset = 0) => app.Do($"tap {app.Line(text) + offset}");

        // The text of the screen line that follows the one holding the text.
        static string Next(AppSession app, string text)
        {
            // Returns the line after the first match; if nothing matches, FindIndex gives -1 and
            // the first screen line comes back.
            var lines = app.Render().Split('\n');
            return lines[Array.FindIndex(lines, l => l.Contains(text)) + 1];
        }

        /// <summary>
        /// Seeds the server with one attended summary row per (question, answer) pair, so the test
        /// counts as already taken before the UI opens it.
        /// </summary>
        static void Answered(string userId, int tDefId, params (int QId, int AnsId)[] answers) =>
            Server.Post("Test/InsertTestSummary", answers.Select(a => new { UserId = userId, a.QId, a.AnsId, DateTime = "2026-01-01", TDefId = tDefId, IsAttended = true }));

        /// <summary>
        /// Collects the ids flagged isAnswer across every question of the test, joined in server
        /// order, such as "5002,5005".
        /// </summary>
        static string Marked(string userId, int tDefId) => string.Join(",", Server.Get($"Test/GetQuestionAns/{userId}/{tDefId}")["testQuestionModels"].AsArray()
            .SelectMany(q => q["testQaLists"].AsArray()).Where(a => (bool)a["isAnswer"]).Select(a => (int)a["id"]));

        [Fact]
        public void TakeTest_ListBinaryQuatroSkipAndImages_SubmitsAndOpensCompletion()
        {
            using var app = new AppSession();
            var id = SignedIn(app);
            OpenTest(app, "Breakfast Habits", "1.How often do you eat breakfast?");
            // Tapping the question image opens a viewer that Close dismisses.
            Tap(app, "breakfast-q.png");
            Tap(app, "button \"Close\"");
            app.DoesNotShow("Close");
            Tap(app, "A3. Rarely");
            app.Shows("2.Sweet or savoury?");
            Tap(app, "sweet.png");
            // The opened image is rendered on the line just after the Skip button.
            Assert.Contains("sweet.png", Next(app, "button \"Skip\""));
            Tap(app, "button \"Close\"");
            Tap(app, "A1. Sweet");
            app.Shows("3.Pick your favourite breakfast");
            Tap(app, "A2. Eggs");
            app.Shows("4.When do you usually have breakfast?");
            // Question 4 has no image, so the placeholder image must not be shown.
            app.DoesNotShow("not-available.jpg");
            app.Do("tap Skip");
            app.Shows("TestCompletionView (modal)");
            app.Shows("Thanks for taking Breakfast Habits!");
            app.Shows("Other Popular Surveys");
            app.Shows("Dream Destinations");
            // Question 4 was skipped, so only three answers are stored.
            Assert.Equal("5003,5004,5007", Marked(id, 101));
            Assert.Contains(Server.Get("Surveys/GetMySurveys/" + id)["mySurveys"].AsArray(), s => (string)s["testName"] == "Breakfast Habits");
        }

        [Fact]
        public void AnswerTappedTwiceOnTheLastQuestion_SubmitsOnce()
        {
            using var app = new AppSession();
            SignedIn(app);
            OpenTest(app, "Breakfast Habits", "1.How often");
            for (var i = 0; i < 3; i++)
                app.Do("tap Skip");
            app.Shows("4.When do you usually");
            // Runs EditCommand twice on the UI thread without a render in between, which a pair of
            // real taps could not do.
            app.Phone.Ui.Invoke(() =>
            {
                var vm = (TestViewModel)Application.Current.MainPage.Navigation.ModalStack.Last().BindingContext;
                vm.EditCommand.Execute(vm.GetAnswerList[0]);
                vm.EditCommand.Execute(vm.GetAnswerList[0]);
            });
            // Lets the asynchronous submission finish before the screen is checked.
            app.Do("wait");
            app.Shows("Thanks for taking Breakfast Habits!");
            // A double submission would push two completion pages onto the modal stack.
            Assert.Single(app.Phone.Ui.Invoke(() => Application.Current.MainPage.Navigation.ModalStack.OfType<TestCompletionView>().ToList()));
        }

        [Fact]
        public void TakenTest_OpensReadOnlyWithEarlierAnswersMarked()
        {
            using var app = new AppSession();
            var id = SignedIn(app);
            Answered(id, 101, (1001, 5002), (1002, 5005));
            OpenTest(app, "Breakfast Habits", "1.How often do you eat breakfast?");
            // The earlier answer is the line right below the correct.png marker.
            Assert.Contains("A2. A few times a week", Next(app, "correct.png"));
            // Tapping a different answer on a taken test only moves on; the stored answers stay as
            // they were.
            Tap(app, "A1. Every day");
            app.Shows("2.Sweet or savoury?");
            Assert.Contains("correct.png", Next(app, "A2. Savoury"));
            Tap(app, "A1. Sweet");
            app.Shows("3.Pick your favourite breakfast");
            // Question 3 had no earlier answer, so no marker appears.
            app.DoesNotShow("correct.png");
            app.Do("tap Skip");
            app.Shows("4.When do you usually");
            app.Do("tap Skip");
            app.Shows("TestCompletionView");
            // The taps and skips above left the seeded answers unchanged.
            Assert.Equal("5002,5005", Marked(id, 101));
        }

        [Fact]
        public void CompletionRows_OpenSubCategoryTestAndDiscussion()
        {
            using var app = new AppSession();
            SignedIn(app);
            OpenTest(app, "Gadget Check", "No questions are available for this test.");
            app.Do("tap Skip");
            app.Shows("Thanks for taking Gadget Check!");
            app.Shows("Other Popular Surveys");
            // Offset 3 taps a row three lines below the section heading.
            Tap(app, "Sub Categories", 3);
            app.Shows("== SubCategories (modal)");
            app.Do("back");
            app.Shows("== TestCompletionView (modal)");
            Tap(app, "Other Popular Surveys", 3);
            app.Shows("1.");
            Assert.Contains("== TestView (modal)", app.Render());
            // Back on this test returns to the completion page that opened it.
            Tap(app, "Back");
            app.Shows("== TestCompletionView (modal)");
            Tap(app, "image sharediscussion");
            app.Shows("== MyDiscussionView (modal)");
        }

        /// <summary>
        /// Stacks a second test over the first test's completion page, then goes back and checks
        /// that share, discussion and the remaining question still belong to the first test.
        /// </summary>
        [Fact]
        public void PagesShownAgain_ActOnTheirOwnTest_AfterAnotherTestWasTaken()
        {
            using var app = new AppSession();
            SignedIn(app);
            OpenTest(app, "Breakfast Habits", "1.How often");
            for (var i = 0; i < 4; i++)
                app.Do("tap Skip");
            app.Shows("Thanks for taking Breakfast Habits!");
            OpenTest(app, "Coffee Lovers", "1.");
            for (var i = 0; i < 3; i++)
                app.Do("tap Skip");
            app.Shows("Thanks for taking Coffee Lovers!");
            // Two backs leave the second test's completion page and its test page, which uncovers
            // the first completion page.
            app.Do("back");
            app.Do("back");
            app.Shows("Thanks for taking Breakfast Habits!");
            Tap(app, "image share");
            app.Do("tap Copy Link");
            app.Shows("-- clipboard: \"I just took the Breakfast Habits survey. What would you answer? https://share.example/test/101\"");
            Tap(app, "image sharediscussion");
            app.Shows("== MyDiscussionView (modal)");
            app.Do($"type {app.Line("entry")} Mine was toast");
            app.Do("tap Send");
            // The post is sent in the background, so the server store is polled for up to 10
            // seconds for the message tagged with test 101.
            Assert.True(SpinWait.SpinUntil(() => Server.Store.Posts.Exists(p => p.Message == "Mine was toast" && p.TDefId == 101), 10000));
            app.Do("back");
            app.Do("back");
            // Two more backs reach the first test's last question, which a skip then submits
            // again.
            app.Shows("4.When do you usually");
            app.Do("tap Skip");
            app.Shows("Thanks for taking Breakfast Habits!");
        }

        [Fact]
        public void MySurveys_ListsTestsTaken_RowOpensTheTest()
        {
            using var app = new AppSession();
            var id = SignedIn(app);
            Answered(id, 103, (1008, 5022));
            app.Do("menu");
            app.Do("tap My Surveys");
            app.Shows("MenuMaster > MySurveysView");
            app.Shows("Dream Destinations");
            // Only tests that have stored answers are listed.
            app.DoesNotShow("Breakfast Habits");
            app.Do("tap Dream Destinations");
            app.Shows("1.Choose a beach");
            // Opening from My Surveys shows the seeded answer as marked.
            Assert.Contains("correct.png", Next(app, "A1. Tropical"));
        }

        [Fact]
        public void TestWithNoQuestions_ShowsTheMessage()
        {
            using var app = new AppSession();
            SignedIn(app);
            OpenTest(app, "Gadget Check", "No questions are available for this test.");
            // No answer rows are rendered when the test has no questions.
            app.DoesNotShow("A1.");
            Tap(app, "Back");
            app.Shows("== MenuMaster > DashboardPage ==");
        }

        [Fact]
        public void ErrorPaths_NoSurveysYet_Offline_AndAnExpiredSession()
        {
            using var app = new AppSession();
            SignedIn(app);
            app.Do("menu");
            app.Do("tap My Surveys");
            app.Shows("No records found.");

            app.Do("menu");
            app.Do("tap Home");
            OpenTest(app, "Breakfast Habits", "1.How often");
            // A file named offline in the session directory puts the app offline, so Back and home
            // each raise the alert and leave the user on TestView.
            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            Tap(app, "Back");
            app.Shows("No internet connection.");
            app.Do("ok");
            Tap(app, "image home");
            app.Shows("No internet connection.");
            app.Do("ok");
            Assert.Contains("== TestView (modal)", app.Render());
            // Once back online, Back works again.
            File.Delete(Path.Combine(app.Dir, "offline"));
            Tap(app, "Back");
            app.Shows("== MenuMaster > DashboardPage ==");

            // Replaces the saved sign-in with a copy whose token is "expired", using delete then
            // insert because the table is rewritten as a whole.
            app.Phone.Ui.Invoke(() =>
            {
                var db = new DatabaseHelper();
                var user = db.GetSignInInfo();
                user.Token = "expired";
                db.DeleteSignTable();
                db.InsertSignInDetails(user);
            });
            OpenTest(app, "Dream Destinations", "No questions are available for this test.");
            app.Do("tap Skip");
            // The server rejects the expired token on submit, and after the alert is dismissed the
            // app stays on the test.
            app.Shows("Your session is not valid. Please sign in again.");
            app.Do("ok");
            Assert.Contains("== TestView (modal)", app.Render());
        }
    }
}
