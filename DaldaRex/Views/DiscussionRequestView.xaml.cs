/*
 * Ties drVM's hub subscription to the page's visibility: drVM subscribes and fetches invitations
 * on each appearance, and unsubscribes when the page disappears. Utility.IsInviteScreenAppeare
 * mirrors whether the page is showing.
 */
using DaldaRex.CommonHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscussionRequestView : ContentPage
    {
        public DiscussionRequestView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set on every appearance and cleared in OnDisappearing, so the flag is true only
            // while this page is on screen.
            Utility.IsInviteScreenAppeare = true;
            drVM.SubscribeHub();
            drVM.GetInvitations();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Utility.IsInviteScreenAppeare = false;
            drVM.UnsubscribeHub();
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }
    }
}
