/*
 * Code-behind for the user selection page, which forwards tap gestures to the view model in sVM
 * and clears list selection. The favourite tap passes the flipped state from FavNonFavUsers to
 * MarkFavoriteUser; another tap opens the chat for that user id.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectUserView : ContentPage
    {
        public SelectUserView()
        {
            InitializeComponent();
        }
        private void FavImage_Tapped(object sender, EventArgs e)
        {
            var args = (TappedEventArgs)e;
            // The gesture parameter is the user id, converted to a string for both calls.
            sVM.MarkFavoriteUser(args.Parameter.ToString(), sVM.FavNonFavUsers(args.Parameter.ToString()));
        }

        private void LvSearchUser_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var listView = (ListView)sender;
            // Clearing the selection lets the same row be tapped again.
            listView.SelectedItem = null;
        }

        private void FavGesture_Tapped(object sender, EventArgs e)
        {
            object userId = ((TappedEventArgs)e).Parameter;
            sVM.NavigationView(userId.ToString());
        }
    }
}
