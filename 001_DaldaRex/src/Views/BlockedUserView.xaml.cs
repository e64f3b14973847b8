using Xamarin.Forms;

namespace DaldaRex.Views
{
    // PLACEHOLDER: filled in by its issue.
    public partial class BlockedUserView : ContentPage
    {
        public BlockedUserView() { }
    }
}
