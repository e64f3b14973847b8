using Xamarin.Forms;

namespace DaldaRex.Views
{
    // PLACEHOLDER: filled in by its issue.
    public partial class CustomDiscussionView : ContentPage
    {
        public CustomDiscussionView() { }
    }
}
