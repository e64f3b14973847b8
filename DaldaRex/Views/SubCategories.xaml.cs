/*
 * Holds the given subcategory list in a static field shared by all instances, so opening another
 * SubCategories page replaces it. List selections are cleared at once.
 */
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubCategories : ContentPage
    {
        public static SubCategoryList subCategory;
        public SubCategories(SubCategoryList subCategory)
        {
            // SubCategoriesViewModel reads this while InitializeComponent builds it.
            SubCategories.subCategory = subCategory;
            InitializeComponent();
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The clear below raises the event again with null, and this return stops it there.
            if (e.SelectedItem == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
