/*
 * Reloads favorites through mVM on each appearance. A tap clears the highlight and passes the
 * tapped item to mVM.FavsNavigation.
 */
using DaldaRex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyFavsView : ContentPage
    {
        public MyFavsView()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            mVM.GetFavorites();
        }

        /// <summary>
        /// ItemTapped fires even when the same row is tapped twice, unlike ItemSelected.
        /// </summary>
        void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            mVM.FavsNavigation(e.Item as MyFavsModel);
        }
    }
}
