using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.Views
{
    // PLACEHOLDER: filled in by its issue.
    public partial class TestView : ContentPage
    {
        public static int DefId;
        public static int iCount;
        public TestView(int defId) { DefId = defId; }
    }
}
