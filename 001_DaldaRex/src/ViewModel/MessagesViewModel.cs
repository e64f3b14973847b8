using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    // PLACEHOLDER: filled in by its issue.
    public partial class MessagesViewModel : BaseMessagesViewModel
    {
        public DaldaRex.Repository.ISignInRepository signInRepository = new DaldaRex.Repository.SignInRepository();
        public void GetChatHistory(string userId) { }
    }
}
