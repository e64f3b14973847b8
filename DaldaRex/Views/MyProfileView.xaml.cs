/*
 * Code-behind for a profile page whose input handlers each set one visibility flag on pVM to
 * false, so a field's error message clears once the user edits that field.
 */
using DaldaRex.CommonHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProfileView : ContentPage
    {
        public MyProfileView()
        {
            InitializeComponent(); 
        }
        /// <summary>
        /// Runs on every text change, including deletions, so the zip message hides even when the
        /// field is emptied.
        /// </summary>
        void Zipcode_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        { pVM.IsVisibleZipErrorMsg = false; }

        void FName_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        { pVM.IsVisibleFName = false; }

        void LName_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        { pVM.IsVisibleLName = false; }

        void Gender_SelectedIndexChanged(object sender, System.EventArgs e)
        { pVM.IsVisibleGender = false; }
    }
}
