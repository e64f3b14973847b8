/*
 * Registration and profile tests driven through the UI. They walk the registration form's checks
 * in a fixed order, run the camera and gallery choices, and then read the saved account straight
 * from the server's in-memory store and from the phone's local sign-in record. Photos come from a
 * file placed in the phone's pictures folder, and profile pictures given as server URLs are
 * checked on the menu pages.
 */
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xunit;

namespace DaldaRex.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Looks up the server store's user record by e-mail, so tests can read and change it
        /// directly.
        /// </summary>
        static ApiServer.User UserOf(string email) => Server.Store.Users.Find(u => u.EmailId == email);

        /// <summary>
        /// Writes the bytes decoded from the embedded base64 to photo.png in the phone's pictures
        /// folder; it must run before "Choose from Gallery" so the gallery has a file to return.
        /// </summary>
        static void AddPicture(AppSession app) => File.WriteAllBytes(Path.Combine(app.Phone.PicturesDir, "photo.png"),
            Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGP4z8AARAwQCgAf7gP9i18U1AAAAABJRU5ErkJggg=="));

        static void Submit(AppSession app, string message)
        {
            app.Do("tap Sign Up");
            app.Shows(message);
        }

        [Fact]
        public void Register_ChecksTheFormInOrder_SendsThePhoto_AndTheNewAccountSignsIn()
        {
            // A new GUID ("N" format: 32 hex digits, no hyphens) keeps the e-mail unique on every
            // run.
            var email = $"reg.{Guid.NewGuid():N}@example.com";
            using var app = new AppSession();
            app.Do("tap Sign Up");
            app.Shows("== RegistrationView");
            // Captures the top modal page's view model on the UI thread, so its message and colour
            // can still be read after the page has closed.
            var vm = app.Phone.Ui.Invoke(() => (RegistrationViewModel)Application.Current.MainPage.Navigation.ModalStack.Last().BindingContext);

            // Each Submit shows the next unmet rule, in the order the form checks them: names,
            // age, gender, e-mail, phone, password, confirmation, zip code, then terms.
            Submit(app, Resource.FIRSTNAMEREQ);
            app.Type("First Name", "Rita");
            app.DoesNotShow(Resource.FIRSTNAMEREQ);
            Submit(app, Resource.LASTNAMEREQ);
            app.Type("Last Name", "Moss");
            Submit(app, Resource.AGE_MINIMUM_18);
            // Sets the date picker found on the "date 2" line; an adult birth date clears the age
            // check.
            app.Do($"date {app.Line("date 2")} 1991-03-04");
            Submit(app, Resource.SELECTGENDER);
            // Picker index 1 is stored as "Female", as asserted below; in the profile test, index
            // 0 gives "Male".
            app.Do($"pick {app.Line("Gender")} 1");
            Submit(app, Resource.EMAIL_REQUIRED);
            app.Type("Email Id", "rita.example.com");
            Submit(app, Resource.EMAIL_CORRECT_FORMAT);
            app.Type("Email Id", email);
            Submit(app, Resource.PHONE_REQUIRED);
            app.Type("Phone No", "5551230000");
            Submit(app, Resource.PASSWORD_REQUIRED);
            app.Type("Password", "abc");
            Submit(app, Resource.PASSWORD_CHARACTERS);
            app.Type("Password", "rita1234");
            Submit(app, Resource.CONPASSWORD_REQUIRED);
            app.Type("Confirm Password", "rita12345");
            Submit(app, Resource.PASSWORD_COMPARE);
            app.Type("Confirm Password", "rita1234");
            Submit(app, Resource.ZIPCODE_REQUIRED);
            app.Type("Zip Code", "90210");
            Submit(app, Resource.AcceptTermsOfUse);
            app.Do($"check {app.Line("checkbox")}");

            app.Do("tap camera");
            app.Do("tap Take Photo");
            // With no camera available, Take Photo only shows an alert, which is dismissed with
            // ok.
            app.Shows(Resource.NO_AVAILABLE_CAMEAR);
            app.Do("ok");
            AddPicture(app);
            app.Do("tap camera");
            app.Do("tap Choose from Gallery");
            // Picking from the gallery closes the action sheet.
            app.DoesNotShow("Choose from Gallery");

            app.Do("tap Sign Up");
            app.Shows("== LoginView ==");
            // The success text is on the registration view model, in green, while the login page
            // is showing.
            Assert.Equal("Your account has been created. Please sign in.", vm.ErrorMsg);
            Assert.Equal(Color.FromHex(Resource.GREEN_COLOR), vm.ErrorMsgTxtColor);
            var user = UserOf(email);
            Assert.Equal(("Rita", "Moss", "Female", "90210", Resource.MANUAL_TYPE), (user.FirstName, user.LastName, user.Gender, user.ZipCode, user.ProfileType));
            // The stored picture starts like base64 JPEG data and differs from the default image,
            // so the chosen photo was uploaded.
            Assert.StartsWith("/9j/", user.ProfileImg);
            Assert.NotEqual(Resource.ImageBase64, user.ProfileImg);

            // Signing in with the new password proves the account works.
            app.SignIn(email, "rita1234");
        }

        [Fact]
        public void Register_WithATakenEmail_ShowsTheServerMessageInRed()
        {
            var email = Server.NewUser();
            using var app = new AppSession();
            app.Do("tap Sign Up");
            var vm = app.Phone.Ui.Invoke(() => (RegistrationViewModel)Application.Current.MainPage.Navigation.ModalStack.Last().BindingContext);
            app.Type("First Name", "Tom");
            app.Type("Last Name", "Ray");
            app.Do($"date {app.Line("date 2")} 1980-01-01");
            app.Do($"pick {app.Line("Gender")} 0");
            app.Type("Email Id", email);
            app.Type("Phone No", "5559870000");
            app.Type("Password", "tom12345");
            app.Type("Confirm Password", "tom12345");
            app.Type("Zip Code", "10001");
            app.Do($"check {app.Line("checkbox")}");
            // A taken e-mail returns the server's message, shown in red, and the form stays open.
            Submit(app, "This e-mail address is already registered.");
            app.Shows("== RegistrationView");
            Assert.Equal(Color.FromHex(Resource.RED_COLOR), vm.ErrorMsgTxtColor);
            // The existing account keeps its original first name.
            Assert.Equal("Ann", UserOf(email).FirstName);
        }

        [Fact]
        public void Profile_LoadsChecksAndSavesTheDetailsAndAGalleryPhoto()
        {
            var email = Server.NewUser("Ann", "Lee");
            using var app = new AppSession();
            app.SignIn(email);
            app.Do("menu");
            app.Do("tap My Profile");
            app.Shows("entry \"First Name\": \"Ann\"");
            app.Shows($"entry \"Email Id\": \"{email}\"");
            app.Shows("picker \"Gender\": \"Female\"");
            app.Shows("entry \"Zip Code\": \"12345\"");
            app.Shows("date 1990-01-01");

            // Each emptied field stops Update with its own message; Zip Code uses the literal text
            // shown.
            app.Type("First Name", "");
            app.Do("tap Update");
            app.Shows(Resource.FIRSTNAMEREQ);
            app.Type("First Name", "Zoe");
            app.Type("Last Name", "");
            app.Do("tap Update");
            app.Shows(Resource.LASTNAMEREQ);
            app.Type("Last Name", "Kim");
            app.Type("Zip Code", "");
            app.Do("tap Update");
            app.Shows("Zip Code Required");
            app.Type("Zip Code", "54321");
            app.Do($"pick {app.Line("Gender")} 0");

            AddPicture(app);
            app.Do("tap camera");
            // Taps the last numbered "Cancel" button in the render, which belongs to the action
            // sheet rather than to the page.
            app.Do("tap " + System.Text.RegularExpressions.Regex.Matches(app.Render(), @"\[(\d+)\] button ""Cancel""").Last().Groups[1].Value);
            app.DoesNotShow("Choose from Gallery");
            app.Shows("== MenuMaster > MyProfileView");
            app.Do("tap camera");
            app.Do("tap Choose from Gallery");
            app.Do("tap Update");
            app.Shows("Your profile has been updated.");

            var user = UserOf(email);
            Assert.Equal(("Zoe", "Kim", "Male", "54321"), (user.FirstName, user.LastName, user.Gender, user.ZipCode));
            Assert.StartsWith("/9j/", user.ProfileImg);
            // The phone's local sign-in record is updated as well, image included.
            var stored = app.Phone.Ui.Invoke(() => new SignInRepository().GetSignInDetail());
            Assert.Equal(("Zoe", "Kim", user.ProfileImg), (stored.FirstName, stored.LastName, stored.ProfileImg));

            // The page's Cancel returns to the dashboard; reopening the profile shows the saved
            // values.
            app.Do("tap Cancel");
            app.Shows("MenuMaster > DashboardPage");
            app.Do("menu");
            app.Do("tap My Profile");
            app.Shows("entry \"First Name\": \"Zoe\"");
            app.Shows("picker \"Gender\": \"Male\"");
        }

        [Fact]
        public void Profile_OfAUserWithNoGender_StillLoadsThePhoto()
        {
            var email = Server.NewUser("Noa", "Blank");
            var photo = Server.Url + "/UploadProfiles/noa.png";
            (UserOf(email).Gender, UserOf(email).ProfileImg) = (null, photo);
            using var app = new AppSession();
            app.SignIn(email);
            app.Do("menu");
            app.Do("tap My Profile");
            app.Shows("entry \"First Name\": \"Noa\"");
            app.Shows("image " + photo);
        }

        [Fact]
        public void AnUploadedPhotoUrl_ShowsAsThePictureOnTheMenuPages()
        {
            var email = Server.NewUser();
            var photo = Server.Url + "/UploadProfiles/ann.png";
            UserOf(email).ProfileImg = photo;
            using var app = new AppSession();
            app.SignIn(email);
            // The uploaded picture URL must render as the image on each of these three menu pages.
            foreach (var page in new[] { "My Favs", "My Surveys", "Help" })
            {
                app.Do("menu");
                app.Do("tap " + page);
                app.Shows("image " + photo);
            }
        }
    }
}
