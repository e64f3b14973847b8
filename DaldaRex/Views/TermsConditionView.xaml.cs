/*
 * Shows a page whose web view loads the URL passed to its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsConditionView : ContentPage
    {
        public TermsConditionView(string url)
        {
            InitializeComponent();
            // The string converts implicitly to a URL web view source.
            WebviewTermsCondition.Source = url;
        }
    }
}
