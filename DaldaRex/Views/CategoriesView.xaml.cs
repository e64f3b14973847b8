/*
 * Shows a category list that is parked in a static field before InitializeComponent runs. List
 * selections are cleared at once so the same row can be chosen again.
 */
using DaldaRex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoriesView : ContentPage
    {
        public static CategoriesListModel categories;
        public CategoriesView(CategoriesListModel category)
        {
            // CategoriesViewModel reads this while InitializeComponent builds it.
            categories = category;
            InitializeComponent();
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises this event again with null, and that second call stops
            // here.
            if (e.SelectedItem == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
