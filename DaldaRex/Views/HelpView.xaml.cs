/*
 * Xamarin.Forms page whose constructor just builds its layout from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpView : ContentPage
    {
        public HelpView()
        {
            // Creates the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
