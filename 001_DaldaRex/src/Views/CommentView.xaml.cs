using DaldaRex.CommonHelper;
using DaldaRex.Controls;
using DaldaRex.Model;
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
            BindingContext = new CommentsViewModel();
        }
    }
}
