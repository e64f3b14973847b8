/*
 * Page whose content comes from compiled XAML. Its list handler clears each selection, which
 * raises the event again with null, and the early return ends that second call.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomDiscussionView : ContentPage
    {
        public CustomDiscussionView()
        {
            InitializeComponent();
        }

        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }
    }
}
