/*
 * Page that asks mdVM to load the menu discussions each time it appears, so coming back to it
 * refreshes the list. List selections are cleared so a row can be chosen again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuDiscussionView : ContentPage
    {
        public MenuDiscussionView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            mdVM.GetMenuDiscussions();
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }
    }
}
