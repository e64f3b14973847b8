/*
 * Code-behind for a login page that hides validation messages as the user edits the matching
 * input, by setting flags on lVM. Each text, date or checkbox handler clears one flag, and the
 * page clears the general error flag whenever it is shown. The checkbox handler also copies its
 * checked state into lVM.
 */
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginView : ContentPage
    {
        public LoginView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Runs on every appearance, not only the first, so an error left from an earlier visit
            // is hidden on return.
            lVM.IsVisibleErrorMsg = false;
        }

        private void TxtEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit, even clearing the field, hides the message; nothing is revalidated here.
            lVM.IsVisibleEmailId = false;
        }

        private void TxtPwd_TextChanged(object sender, TextChangedEventArgs e)
        {
            lVM.IsVisiblePassword = false;
        }

        private void TxtEmailid_TextChanged(object sender, TextChangedEventArgs e)
        {
            lVM.IsVisibleErrorForgot = false;
        }
        private void TxtOtp_TextChanged(object sender, TextChangedEventArgs e)
        {
            lVM.IsVisibleOTPCode = false;
        }
        private void TxtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            lVM.IsVisibleResetPassword = false;
        }
        private void TxtConPassword_TextChanged(object sender, TextChangedEventArgs e)
        {
            lVM.IsVisibleResetConfPassword = false;
        }

        private void DobPicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            lVM.IsVisibleDOB= false;
        }

        private void CbCheck_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Checking hides the terms message, but unchecking only updates IsChecked and leaves
            // that message as it was.
            if (cbCheck.IsChecked == true)
            {
                lVM.IsChecked = true;
                lVM.IsVisibleTermsCondition = false;
            }
            else
            {
                lVM.IsChecked = false;
            }
        }
    }
}
