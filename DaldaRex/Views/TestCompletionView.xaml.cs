using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestCompletionView : ContentPage
    {
        public static int DefId;
        readonly int defId;

        public TestCompletionView(int defId)
        {
            // Read by the view model that InitializeComponent creates.
            DefId = this.defId = defId;
            InitializeComponent();
        }

        /// <summary>
        /// A completion page opened over this one sets DefId for its own test, so it is set back
        /// when this page shows again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DefId = defId;
        }
    }
}
