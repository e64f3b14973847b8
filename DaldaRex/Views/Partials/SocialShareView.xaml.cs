/*
 * Defines a reusable content view whose layout comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialShareView : ContentView
    {
        public SocialShareView()
        {
            // Builds the XAML-declared children; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
