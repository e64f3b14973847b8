/*
 * Builds the page's view model from the image, caption, comment ID and flag, then exposes its
 * UpdateComment text to callers.
 */
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    public partial class FavsUpdateView : ContentPage
    {
        public FavsUpdateView(Xamarin.Forms.ImageSource source, string caption, string commentID, int isComment)
        {
            InitializeComponent();
            BindingContext = new FavsUpdateViewModel(source, caption, commentID, isComment);

        }
        public string UpdatedComment
        {
            get
            {
                // Relies on BindingContext still being the view model set in the constructor; the
                // cast throws if it is replaced with another type.
                return ((FavsUpdateViewModel)this.BindingContext).UpdateComment;
            }
        }
    }
}
