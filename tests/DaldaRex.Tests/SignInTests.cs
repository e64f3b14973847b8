/*
 * Tests of sign-in and the screens around it: e-mail and phone sign-in, field checks and server
 * errors, Remember Me, guest sign-in, password reset by mailed code, and Terms of Use. Results are
 * read from the server's in-memory store and its log, and from local repositories. The
 * repositories are always used inside app.Phone.Ui.Invoke, so they run on the UI thread.
 */
using System.Text.RegularExpressions;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using Xunit;

namespace DaldaRex.Tests
{
    public class SignInTests
    {
        /// <summary>
        /// Finds the store's user record by e-mail.
        /// </summary>
        static ApiServer.User UserOf(string email) => Server.Store.Users.Find(u => u.EmailId == email);

        [Fact]
        public void SignIn_ByEmailAndByPhone_StoresTheUserRegistersThePushTokenAndShowsTheMenu()
        {
            var email = Server.NewUser("Eve", "Stone");
            var user = UserOf(email);
            using (var app = new AppSession())
            {
                app.SignIn(email);
                // After sign-in, a push token appears under the user's id; the check polls because
                // registration is asynchronous.
                Assert.True(MessagesTests.SpinUntil(() => Server.Store.PushTokens.ContainsKey(user.Id)));
                // The local sign-in record holds the same id and first name as the server.
                var stored = app.Phone.Ui.Invoke(() => new SignInRepository().GetSignInDetail());
                Assert.Equal((user.Id, "Eve"), (stored.Id, stored.FirstName));
            }
            // A second session signs in with the phone number instead of the e-mail.
            using (var app = new AppSession())
            {
                app.Type("Email or Mobile No", user.PhoneNo);
                app.Type("Password", "pass1234");
                app.Do("tap Sign In");
                app.Shows("MenuMaster > DashboardPage");
            }
        }

        [Fact]
        public void SignIn_FieldChecksAndServerErrors_ShowTheirMessages()
        {
            var email = Server.NewUser();
            using var app = new AppSession();
            app.Do("tap Sign In");
            app.Shows(Resource.EMAIL_MOB_REQUIRED);
            // "ann@" fails the e-mail format check and "12345" fails the phone check; each shows
            // its message.
            foreach (var (id, message) in new[] { ("ann@", Resource.EMAIL_CORRECT_FORMAT), ("12345", Resource.INVALID_PHONENO) })
            {
                app.Type("Email or Mobile No", id);
                app.Do("tap Sign In");
                app.Shows(message);
            }
            app.Type("Email or Mobile No", email);
            app.Do("tap Sign In");
            app.Shows(Resource.PASSWORD_REQUIRED);
            app.Type("Password", "abc");
            app.Do("tap Sign In");
            app.Shows(Resource.PASSWORD_CHARACTERS);
            app.Type("Password", "wrong-pass");
            app.Do("tap Sign In");
            // The wrong password and the unknown account each show the server's message, and the
            // app stays on the login page.
            app.Shows("The password is incorrect.");
            app.Type("Email or Mobile No", "nobody." + email);
            app.Do("tap Sign In");
            app.Shows("No account matches this e-mail or phone number.");
            app.Shows("== LoginView");
        }

        [Fact]
        public void RememberMe_KeepsTheCredentialsForTheNextLoginPage_AndUntickingForgetsThem()
        {
            var email = Server.NewUser();
            using var app = new AppSession();
            // Ticks Remember Me before signing in.
            app.Do("tap uncheck.png");
            app.Shows("image check.png");
            app.SignIn(email);
            LogOut(app);
            // After a relaunch the login fields are filled in, the password is masked, and the box
            // is still ticked.
            app.Launch();
            app.Shows($"entry \"Email or Mobile No\": \"{email}\"");
            app.Shows("entry \"Password\": \"********\"");
            app.Shows("image check.png");

            // Unticking and signing in again means that after logging out the e-mail field is
            // empty.
            app.Do("tap check.png");
            app.Do("tap Sign In");
            app.Shows("DashboardPage");
            LogOut(app);
            app.Shows("entry \"Email or Mobile No\": \"\"");
        }

        /// <summary>
        /// Logs out from the menu, confirms with Yes, and waits for the login page.
        /// </summary>
        static void LogOut(AppSession app)
        {
            app.Do("menu");
            app.Do("tap Logout");
            app.Do("Yes");
            app.Shows("== LoginView");
        }

        [Fact]
        public void GuestSignIn_ChecksAgeAndTerms_ThenRegistersAndSignsInAGuest()
        {
            using var app = new AppSession();
            app.Do("tap Continue as Guest");
            app.Do("tap Create");
            app.Shows(Resource.AGE_MINIMUM_18);
            // A birth date of today minus 18 years plus one day is one day short of 18, so it is
            // still rejected.
            app.Do($"date {app.Line("date 2")} {DateTime.Today.AddYears(-18).AddDays(1):yyyy-MM-dd}");
            app.DoesNotShow(Resource.AGE_MINIMUM_18);
            app.Do("tap Create");
            app.Shows(Resource.AGE_MINIMUM_18);
            app.Do($"date {app.Line("date 2")} 1990-05-01");
            app.DoesNotShow(Resource.AGE_MINIMUM_18);
            app.Do("tap Create");
            app.Shows(Resource.AcceptTermsOfUse);
            app.Do($"check {app.Line("checkbox")}");
            app.DoesNotShow(Resource.AcceptTermsOfUse);
            app.Do("tap Create");
            app.Shows("MenuMaster > DashboardPage");

            var stored = app.Phone.Ui.Invoke(() => new SignInRepository().GetSignInDetail());
            var guest = Server.Store.Users.Find(u => u.Id == stored.Id);
            Assert.Equal(Resource.GUEST_TYPE, guest.ProfileType);
            // A guest's first name is the GUEST text plus the phone number from its seventh
            // character on; a 10-digit number adds its last four digits.
            Assert.Equal(Resource.GUEST + guest.PhoneNo.Substring(6), guest.FirstName);
            // The guest keeps the chosen birth year.
            Assert.Equal(1990, guest.Dob.Year);
        }

        [Fact]
        public void ForgotPassword_MailsACode_ChecksIt_AndTheNewPasswordSignsIn()
        {
            var email = Server.NewUser();
            using var app = new AppSession();
            app.Do("tap Forgot Password?");
            app.Do("tap Send");
            app.Shows(Resource.EMAIL_REQUIRED);
            app.Type("Email Id", "ann.example.com");
            app.Do("tap Send");
            app.Shows(Resource.EMAIL_CORRECT_FORMAT);
            app.Type("Email Id", "nobody." + email);
            app.Do("tap Send");
            app.Shows("No account uses this e-mail address.");
            app.Type("Email Id", email);
            app.Do("tap Send");
            app.Shows("A verification code has been sent to " + email);

            // Reads the six-digit code from the server's mail log entry for this address; the
            // doubled braces produce {6} in the pattern.
            var code = Regex.Match(Server.Log, $"MAIL to {Regex.Escape(email)}: code (\\d{{6}})").Groups[1].Value;
            var forgot = app.Phone.Ui.Invoke(() => new ForgotPasswordRepository());
            var sent = app.Phone.Ui.Invoke(() => forgot.GetForgotInfo());
            // The code is also saved locally, where the app checks the entered code against it.
            Assert.Equal(code, sent.Otp);

            app.Do("tap Submit");
            app.Shows(Resource.OTP_REQUIRED);
            // The wrong code is picked so it can never equal the real one.
            app.Type("Code", code == "111111" ? "222222" : "111111");
            app.Do("tap Submit");
            app.Shows(Resource.OTP_ENTER);
            // Moving the saved time 26 hours back makes the correct code count as expired;
            // resetting it to now makes it valid again.
            SetCodeTime(app, forgot, sent, DateTime.Now.AddHours(-26));
            app.Type("Code", code);
            app.Do("tap Submit");
            app.Shows(Resource.OTP_EXPIRED);
            SetCodeTime(app, forgot, sent, DateTime.Now);
            app.Type("Code", code);
            app.Do("tap Submit");
            app.Shows(Resource.PASSWORD_REQUIRED);
            app.Type("New Password", "abc");
            app.Do("tap Submit");
            app.Shows(Resource.PASSWORD_CHARACTERS);
            app.Type("New Password", "newpass99");
            app.Do("tap Submit");
            app.Shows(Resource.CONPASSWORD_REQUIRED);
            app.Type("Confirm Password", "newpass98");
            app.Do("tap Submit");
            app.Shows(Resource.PASSWORD_COMPARE);
            app.Type("Confirm Password", "newpass99");
            app.Do("tap Submit");
            Assert.True(SpinWait.SpinUntil(() => !app.Render().Contains("\"Reset Password\""), 5000));
            Assert.True(SpinWait.SpinUntil(() => UserOf(email).Password == "newpass99", 5000));
            // After the reset succeeds, the local code record is removed.
            Assert.True(MessagesTests.SpinUntil(() => app.Phone.Ui.Invoke(() => forgot.GetForgotInfo()) == null));

            app.SignIn(email, "newpass99");
        }

        /// <summary>
        /// Replaces the local record with one that has the same e-mail and code and the given time;
        /// deleting first leaves only one record.
        /// </summary>
        static void SetCodeTime(AppSession app, ForgotPasswordRepository forgot, ForgotPwd sent, DateTime time) => app.Phone.Ui.Invoke(() =>
        {
            forgot.DeleteForgotPassword();
            forgot.InsertForgotInfo(new ForgotPwd { EmailId = sent.EmailId, Otp = sent.Otp, Datetime = time });
        });

        [Fact]
        public void TermsOfUse_OpensFromLoginAndRegistration_AndBackReturns()
        {
            using var app = new AppSession();
            app.Do("tap Terms of Use");
            app.Shows("== TermsConditionView");
            // The login and registration pages each open their own terms address, and Back returns
            // to the page that opened it.
            app.Shows("web https://company.example/terms-of-use/");
            app.Do("tap Back");
            app.Shows("== LoginView ==");

            app.Do("tap Sign Up");
            app.Do("tap Terms of Use");
            app.Shows("web https://terms.example/terms-of-use/");
            app.Do("tap Back");
            app.Shows("== RegistrationView");
            app.Do("tap Back");
            app.Shows("== LoginView ==");
        }
    }
}
