/*
 * Page whose content and behaviour come only from its compiled XAML; the code-behind only loads
 * it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MySurveysView : ContentPage
    {
        public MySurveysView()
        {
            InitializeComponent();
        }
    }
}
