/*
 * Page that creates its own view model as binding context and hides both popup elements when
 * cancel is tapped.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Controls;
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommentView : ContentPage
    {
        public CommentView()
        {
            InitializeComponent();
            // Each new page gets a fresh view model, so state is not shared between instances.
            BindingContext = new CommentsViewModel();
        }

        private void BtnCancle_Clicked(object sender, System.EventArgs e)
        {
            AddCommentPopup.IsVisible = false;
            popupView.IsVisible = false;
        }
    }
}
