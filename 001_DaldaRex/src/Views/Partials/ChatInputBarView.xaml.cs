using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.Views.Partials
{
    // PLACEHOLDER: filled in by its issue.
    public partial class ChatInputBarView : ContentView
    {
        public void UnFocusEntry() { }
    }
}
