using Xamarin.Forms;
namespace DaldaRex.Views.Partials
{
    public partial class Loader : ContentView
    {
        /// <summary>
        /// True only when Label has text; null and empty both count as no label.
        /// </summary>
        public bool HasLabel
        {
            get { return !string.IsNullOrEmpty(Label); }
        }

        public Loader()
        {
            InitializeComponent();
        }
    }
}
