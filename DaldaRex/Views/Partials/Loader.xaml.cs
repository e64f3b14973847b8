/*
 * Shows a loading view with an optional text; Label is a bindable property, and HasLabel is true
 * only when Label is neither null nor empty.
 */
using Xamarin.Forms;
namespace DaldaRex.Views.Partials
{
    public partial class Loader : ContentView
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(Loader));

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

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
