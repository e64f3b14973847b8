using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestCompletionView : ContentPage
    {
        public static int DefId;

        public TestCompletionView(int defId)
        {
            // Read by the view model that InitializeComponent creates.
            DefId = defId;
            InitializeComponent();
        }
    }
}
