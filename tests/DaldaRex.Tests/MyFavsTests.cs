/*
 * Tests of the favourites page. MyFavs posts the requested favourites to the server, signs in a
 * new user and opens the page; each test then checks the sections, the See All pages, row
 * navigation and the empty state.
 */
using Xunit;

namespace DaldaRex.Tests
{
    public class MyFavsTests
    {
        /// <summary>
        /// Each (Cat, Sub) pair posts one favourite: (2, 0) marks category 2 itself with a null
        /// SubCatId, while (1, 11) marks subcategory 11 of category 1. The new user's id comes back
        /// through me.
        /// </summary>
        static AppSession MyFavs(out string me, params (int Cat, int Sub)[] favs)
        {
            var email = Server.NewUser();
            me = Server.IdOf(email);
            foreach (var (cat, sub) in favs)
                Server.Post("Home/MarkFevoritesItem/", new { CatId = cat.ToString(), SubCatId = sub > 0 ? sub.ToString() : null, UserId = me, IsEnable = 1 });
            var app = new AppSession();
            app.SignIn(email);
            app.Do("menu");
            app.Do("tap My Favs");
            app.Shows("== MenuMaster > MyFavsView ==");
            return app;
        }

        [Fact]
        public void SeeAll_OpensEverySectionsFullList()
        {
            // Four categories and two subcategories are marked; the page shows only part of the
            // categories, so one name is missing until See All lists them all.
            using var app = MyFavs(out _, (1, 0), (2, 0), (3, 0), (4, 0), (1, 11), (3, 32));
            app.Shows("\"Gaming\"");
            Assert.Matches("\"Categories\"\\s+\\[\\d+\\] \"See All\"[\\s\\S]*\"Technology\"[\\s\\S]*\"Sub Categories\"\\s+\\[\\d+\\] \"See All\"[\\s\\S]*\"Gaming\"", app.Render());
            app.DoesNotShow("Sports");
            app.Do("tap See All");
            app.Shows("== MyFavsAllCategoryView (modal) ==");
            app.Shows("Sports");
            app.Do("tap Back");
            app.Shows("\"Gaming\"");
            // The first "See All" belongs to categories; the one for subcategories is the numbered
            // line right after the "Sub Categories" heading.
            app.Do($"tap {app.Line("Sub Categories") + 1}");
            app.Shows("== MyFavsAllSubCategoryView (modal) ==");
            app.Shows("Gaming");
            app.Shows("Breakfast");
            app.DoesNotShow("Travel");
        }

        [Fact]
        public void ARow_OpensItsCategoryOrSubCategory_AndTheListIsFreshOnReturn()
        {
            using var app = MyFavs(out var me, (2, 0), (2, 21), (1, 12));
            app.Shows("\"Coffee\"");
            app.Do("tap Travel");
            app.Shows("== CategoriesView (modal) ==");
            app.Shows("Beaches");
            // Un-stars the subcategory on the category page, then polls the server until that
            // favourite is cleared.
            app.Do($"tap {CategoriesTests.Star(app, "Beaches").Number}");
            Assert.True(SpinWait.SpinUntil(() => CategoriesTests.Fav(me, 2, 21) == 0, 10000));
            app.Do("tap Back");
            app.Shows("== MenuMaster > MyFavsView ==");
            app.Shows("\"Coffee\"");
            // The list is reloaded on return, so the removed subcategory is gone from it.
            app.DoesNotShow("Beaches");
            app.Do("tap Coffee");
            app.Shows("== SubCategories (modal) ==");
            app.Shows("Coffee Lovers");
        }

        [Fact]
        public void BackAndHome_OnTheSeeAllPages()
        {
            using var app = MyFavs(out _, (2, 0), (1, 12));
            app.Shows("\"Coffee\"");
            app.Do("tap See All");
            app.Shows("== MyFavsAllCategoryView (modal) ==");
            app.Do("tap Back");
            app.Shows("== MenuMaster > MyFavsView ==");
            app.Shows("\"Coffee\"");
            app.Do($"tap {app.Line("Sub Categories") + 1}");
            app.Shows("== MyFavsAllSubCategoryView (modal) ==");
            app.Do("tap home");
            app.Shows("== MenuMaster > DashboardPage ==");
            app.Do("menu");
            app.Do("tap My Favs");
            app.Shows("\"Coffee\"");
            app.Do("tap home");
            app.Shows("== MenuMaster > DashboardPage ==");
        }

        [Fact]
        public void NoFavourites_ShowsTheMessage()
        {
            // Passing no pairs leaves the user without favourites, which gives the empty message.
            using var app = MyFavs(out _);
            app.Shows("No records found.");
        }
    }
}
