/*
 * Content page whose layout comes from its compiled XAML, with a tap handler that clears the
 * list's selection after each tap.
 */
using DaldaRex.Models;
using DaldaRex.ViewModel;
using DaldaRex.CommonHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyFavsAllCategoryView : ContentPage
    {
        public MyFavsAllCategoryView()
        {
            // Builds the page from the XAML markup, so it must run before any element declared
            // there is used.
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the selection drops the row highlight after a tap.
        /// </summary>
        private void allCategoris_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null; // de-select the row if needed
        }
    }
}
