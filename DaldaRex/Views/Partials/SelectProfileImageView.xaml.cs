/*
 * Partial view whose IsVisible tracks the bindable ShowMenu: every change of ShowMenu copies the
 * new value into IsVisible.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectProfileImageView : ContentView
    {
        /// <summary>
        /// ShowMenu starts false, and the callback runs only when the value changes. IsVisible is
        /// therefore first synced when ShowMenu is first set to true.
        /// </summary>
        public static readonly BindableProperty ShowMenuProperty = BindableProperty.Create(nameof(ShowMenu), typeof(bool), typeof(SelectProfileImageView),
            propertyChanged: (b, o, n) => ((SelectProfileImageView)b).IsVisible = (bool)n);
        public bool ShowMenu { get { return (bool)GetValue(ShowMenuProperty); } set { SetValue(ShowMenuProperty, value); } }

        /// <summary>
        /// The buttons bind to the host's TakePhotos, TakePhotoFromGallery and SelectProfileImageCommamd.
        /// </summary>
        public SelectProfileImageView()
        {
            InitializeComponent();
        }
    }
}
