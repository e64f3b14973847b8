/*
 * Checks the dashboard, category and sub-category screens and the favourite stars on their rows,
 * working from the session's text rendering of the screen. Star finds a row by its quoted label,
 * then walks back to the nearest star image above it, returning the tap number and the image name.
 * Fav counts matching favourite records in the server store, so each test can compare what is
 * drawn with what was saved. Tests sign in a new user each time, so the only favourites present
 * are the ones that test sets.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DaldaRex.Tests
{
    public class CategoriesTests
    {
        /// <summary>The number and image of the star on the row labelled name.</summary>
        internal static (int Number, string Image) Star(AppSession app, string name)
        {
            // The rendering is split into lines, and the row is the first line ending in `]
            // "name"`.
            var lines = app.Render().Split('\n');
            var row = System.Array.FindIndex(lines, l => l.EndsWith($"] \"{name}\""));
            // The row must be above index 0, because the star sits on an earlier line. On failure,
            // the whole screen is printed.
            Assert.True(row > 0, $"no row {name}:\n{string.Join("\n", lines)}");
            // "nonfevorite.png" also contains "fevorite.png", so this finds the closest star above
            // the row in either state. For a line `[7] image nonfevorite.png`, the result is (7,
            // "nonfevorite.png").
            var star = Regex.Match(lines.Take(row).Last(l => l.Contains("fevorite.png")), @"\[(\d+)\] image (\w+\.png)");
            return (int.Parse(star.Groups[1].Value), star.Groups[2].Value);
        }

        /// <summary>
        /// Counts records rather than testing for one, so a duplicate shows up as 2. A
        /// category-level favourite is stored with sub-category id 0.
        /// </summary>
        internal static int Fav(string userId, int catId, int subCatId) =>
            Server.Store.Favs.Count(f => f.User == userId && f.CatId == catId && f.SubCatId == subCatId);

        static AppSession SignedIn(out string userId)
        {
            var email = Server.NewUser();
            userId = Server.IdOf(email);
            var app = new AppSession();
            app.SignIn(email);
            // Waits for the dashboard so callers can read rows at once.
            app.Shows("Food & Drink");
            return app;
        }

        [Fact]
        public void Dashboard_ShowsTheCategoriesWithTheUsersStars_AndTheTopTests()
        {
            var email = Server.NewUser();
            // Seeds a category favourite on the server before sign-in. The next assertion relies
            // on category id 2 being the Travel row.
            Server.Post("Home/MarkFevoritesItem/", new { CatId = "2", SubCatId = (string)null, UserId = Server.IdOf(email), IsEnable = 1 });
            using var app = new AppSession();
            app.SignIn(email);
            app.Shows("Sports");
            Assert.Equal("fevorite.png", Star(app, "Travel").Image);
            Assert.Equal("nonfevorite.png", Star(app, "Food & Drink").Image);
            app.Shows("Breakfast Habits");
            app.Shows("Dream Destinations");
            app.Shows("Gadget Check");
            // Coffee Lovers belongs under Food & Drink (see the next test), so it must not appear
            // among the dashboard's top tests.
            app.DoesNotShow("Coffee Lovers");
        }

        [Fact]
        public void Category_ShowsItsSubCategoriesAndTests()
        {
            using var app = SignedIn(out _);
            app.Do("tap Food & Drink");
            app.Shows("CategoriesView (modal)");
            app.Shows("Coffee Lovers");
            var screen = app.Render();
            // The pattern fixes the order: the sub-categories Breakfast then Coffee, then the Top
            // Tests heading, then the tests. [\s\S]* lets each gap span lines.
            Assert.Matches("\"Breakfast\"[\\s\\S]*\"Coffee\"[\\s\\S]*\"Top Tests\"[\\s\\S]*\"Breakfast Habits\"", screen);
            // Beaches belongs to Travel (see BackAndHome), so it must not leak into this category.
            Assert.DoesNotContain("Beaches", screen);
        }

        [Fact]
        public void Category_WithNoSubCategories_ShowsTheMessage()
        {
            using var app = SignedIn(out _);
            app.Do("tap Sports");
            app.Shows("No sub-categories found.");
            app.DoesNotShow("\"Breakfast\"");
        }

        [Fact]
        public void SubCategory_ShowsItsTests_OrTheMessageWhenItHasNone()
        {
            using var app = SignedIn(out _);
            app.Do("tap Food & Drink");
            app.Shows("\"Coffee\"");
            app.Do("tap Coffee");
            app.Shows("== SubCategories (modal) ==");
            app.Shows("Coffee Lovers");
            app.DoesNotShow("Breakfast Habits");

            // Two Backs go from the sub-category page to the category page, then to the dashboard.
            app.Do("tap Back");
            app.Do("tap Back");
            app.Shows("== MenuMaster > DashboardPage ==");
            app.Do("tap Technology");
            app.Shows("\"Gaming\"");
            app.Do("tap Gaming");
            app.Shows("No tests found.");
        }

        [Fact]
        public void Favourites_SetAndClearedOnTheRows_StayAsSetWhenOpenedAnew()
        {
            using var app = SignedIn(out var me);
            // Tap numbers are read again from the current rendering before every tap instead of
            // being reused.
            app.Do($"tap {Star(app, "Travel").Number}");
            app.Do($"tap {Star(app, "Technology").Number}");
            Assert.Equal("fevorite.png", Star(app, "Travel").Image);
            app.Do($"tap {Star(app, "Travel").Number}");
            Assert.Equal("nonfevorite.png", Star(app, "Travel").Image);
            app.Do("tap Food & Drink");
            app.Shows("\"Coffee\"");
            app.Do($"tap {Star(app, "Coffee").Number}");
            Assert.Equal("fevorite.png", Star(app, "Coffee").Image);
            // Travel was set and then cleared, so (2,0) has 0 records; Technology (3,0) and Coffee
            // (1,12) have 1 each. Polling allows for saves that land after the taps return.
            Assert.True(MessagesTests.SpinUntil(() => (Fav(me, 2, 0), Fav(me, 3, 0), Fav(me, 1, 12)) == (0, 1, 1)));

            // The app is opened anew, so the stars drawn must come from what was saved and not
            // from the earlier screens.
            app.Launch();
            app.Shows("Technology");
            Assert.Equal("nonfevorite.png", Star(app, "Travel").Image);
            Assert.Equal("fevorite.png", Star(app, "Technology").Image);
            app.Do("tap Food & Drink");
            app.Shows("\"Coffee\"");
            Assert.Equal("fevorite.png", Star(app, "Coffee").Image);
            Assert.Equal("nonfevorite.png", Star(app, "Breakfast").Image);
        }

        [Fact]
        public void BackAndHome_OnTheCategoryAndSubCategoryPages()
        {
            using var app = SignedIn(out _);
            app.Do("tap Food & Drink");
            app.Shows("\"Breakfast\"");
            app.Do("tap Breakfast");
            app.Shows("== SubCategories (modal) ==");
            app.Do("tap Back");
            app.Shows("== CategoriesView (modal) ==");
            app.Do("tap Back");
            app.Shows("== MenuMaster > DashboardPage ==");

            app.Do("tap Travel");
            app.Do("tap Home");
            app.Shows("== MenuMaster > DashboardPage ==");
            app.Do("tap Travel");
            app.Shows("Beaches");
            app.Do("tap Beaches");
            app.Shows("== SubCategories (modal) ==");
            app.Do("tap Home");
            app.Shows("== MenuMaster > DashboardPage ==");
        }

        [Fact]
        public void Offline_TheRowsAndBackShowTheAlertAndNothingChanges()
        {
            using var app = SignedIn(out var me);
            app.Do("tap Food & Drink");
            app.Shows("\"Coffee\"");
            // An empty file named "offline" in the session directory puts the app into offline
            // mode for the rest of the test.
            File.WriteAllText(Path.Combine(app.Dir, "offline"), "");
            // Opening the sub-category, tapping its star and going Back must each show the alert
            // and leave the category page in place.
            foreach (var tap in new[] { "Coffee", Star(app, "Coffee").Number.ToString(), "Back" })
            {
                app.Do("tap " + tap);
                app.Shows("No internet connection.");
                app.Do("ok");
                app.Shows("== CategoriesView (modal) ==");
            }
            Assert.Equal("nonfevorite.png", Star(app, "Coffee").Image);
            // Besides the image, no favourite record may have been written for Coffee.
            Assert.Equal(0, Fav(me, 1, 12));
        }
    }
}
