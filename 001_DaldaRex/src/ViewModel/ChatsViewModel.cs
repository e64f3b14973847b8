using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    // PLACEHOLDER: filled in by its issue.
    public partial class ChatsViewModel : BaseChatsViewModel
    {
        public delegate void ScrollChatToEndDelegate(MessageModel messageModel);
        public static event ScrollChatToEndDelegate ScrollChatToEnd;
    }
}
