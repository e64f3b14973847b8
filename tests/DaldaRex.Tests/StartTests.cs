/*
 * Drives an app session through start-up and logout, checking which screen shows when signed out,
 * after sign-in, after a relaunch, and after a cancelled or confirmed logout.
 */
using Xunit;

namespace DaldaRex.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsLoginWhenSignedOut_AndTheMenuPageWhenSignedIn()
        {
            using var app = new AppSession();
            app.Shows("== LoginView");
            app.SignIn(Server.NewUser());
            app.Shows("MenuMaster > DashboardPage");

            // A relaunch while signed in must land on the dashboard again, so the stored sign-in
            // outlasts a restart.
            app.Launch();
            app.Shows("MenuMaster > DashboardPage");
        }

        [Fact]
        public void LogOut_FromTheMenu_ReturnsToLoginAndStaysSignedOut()
        {
            using var app = new AppSession();
            app.SignIn(Server.NewUser());
            app.Do("menu");
            app.Do("tap Logout");
            app.Shows("Are you sure you want to log out?");
            // Declining keeps the user on the menu.
            app.Do("No");
            app.Shows("MenuMaster");

            app.Do("menu");
            app.Do("tap Logout");
            app.Do("Yes");
            app.Shows("== LoginView");

            // After a confirmed logout, a relaunch must still show login.
            app.Launch();
            app.Shows("== LoginView");
        }
    }
}
