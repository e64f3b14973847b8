/*
 * Code-behind for a XAML page compiled at build time; the constructor only builds the XAML-defined
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavsUpdateView : ContentPage {
        public FavsUpdateView() {
            InitializeComponent();
        }
    }
}
