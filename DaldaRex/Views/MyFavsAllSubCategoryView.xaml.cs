/*
 * Compiled XAML page whose only code logic clears a list's selection whenever a row is tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyFavsAllSubCategoryView : ContentPage
	{
		public MyFavsAllSubCategoryView ()
		{
			InitializeComponent ();
		}
        private void allCategoris_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }
    }
}
