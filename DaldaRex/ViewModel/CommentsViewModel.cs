using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs the CommentView mock-up: its header logo and Back.
    /// </summary>
    public class CommentsViewModel
    {
        public string HeaderLogo { get; } = Constants.HEADERLOGO;
        public Command BackCommand { get; } = new Command(async () => await Application.Current.MainPage.Navigation.PopModalAsync());
    }
}
