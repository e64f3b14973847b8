/*
 * Registration form code-behind: each input's change event hides the matching error flag on rVM. A
 * field's error therefore stays visible only until that field is edited.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationView : ContentPage
    {
        public RegistrationView()
        {
            InitializeComponent();
        }

        void FName_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisibleFName = false; }

        void LName_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisibleLName = false; }

        /// <summary>
        /// DateSelected fires only when the date actually changes, so picking the date already
        /// shown keeps the DOB error visible.
        /// </summary>
        void Dob_DateSelected(object sender, DateChangedEventArgs e)
        { rVM.IsVisibleDOB = false; }

        /// <summary>
        /// Also raised when SelectedIndex is set from code, which hides the gender error as well.
        /// </summary>
        void Gender_SelectedIndexChanged(object sender, System.EventArgs e)
        { rVM.IsVisibleGender = false; }

        void Email_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisibleEmail = false; }

        void Phone_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisiblePhoneno = false; }

        void Password_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisiblePassword = false; }

        void ConPassword_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisibleConfPwdErrorMsg = false; }

        void ZipCode_TextChanged(object sender, TextChangedEventArgs e)
        { rVM.IsVisibleZipCode = false; }

        /// <summary>
        /// Raised both for checking and for unchecking, so either one clears the terms error.
        /// </summary>
        void Terms_CheckedChanged(object sender, CheckedChangedEventArgs e)
        { rVM.IsVisibleTermsCondition = false; }
    }
}
