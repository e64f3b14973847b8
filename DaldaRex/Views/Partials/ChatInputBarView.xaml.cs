/*
 * Reusable input bar from compiled XAML. UnFocusEntry lets a host page remove focus from its
 * chatTextInput entry.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatInputBarView : ContentView
    {
        public ChatInputBarView()
        {
            InitializeComponent();
        }

        public void UnFocusEntry()
        {
            chatTextInput.Unfocus();
        }
    }
}
