/*
 * Page that opens the URL given to its constructor, either on a tap gesture or on the update
 * button, through the platform's URI handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceVersionView : ContentPage
    {
        public DeviceVersionView(string url)
        {
            InitializeComponent();
            appUrl = url;
        }
        /// <summary>
        /// Static, so all instances share it: creating another page replaces the URL an earlier
        /// page will open.
        /// </summary>
        static string appUrl = string.Empty;
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(appUrl));
        }

        private void BtnUpdate_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(appUrl));
        }
    }
}
