/*
 * Sets up a Xamarin.Forms dashboard page with no navigation bar and static events that ask
 * subscribers to open a messages screen or a discussion-invite screen. Other code raises them
 * through the two static methods, and on Android the page raises one itself when it appears,
 * chosen by Utility's notification type and IsNotify flag.
 */
using System;
using System.Threading.Tasks;
using DaldaRex.CommonHelper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : ContentPage
    {
        /// <summary>
        /// Static, so raising it reaches every handler whichever page instance is live.
        /// </summary>
        public static event ShowMessagesDelegate ShowMessage;

        public delegate void ShowMessagesDelegate();

        public static event ShowDiscussionInviteDelegate ShowDiscussionInvite;

        public delegate void ShowDiscussionInviteDelegate();

        public DashboardPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public static void ShowMessageScreen()
        {
            ShowMessage?.Invoke();
        }

        public static void ShowDiscussionInviteScreen()
        {
            ShowDiscussionInvite?.Invoke();
        }

        /// <summary>
        /// Clearing the selection lets the same row be tapped again; that clearing fires this
        /// handler again with null, which the check ignores.
        /// </summary>
        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
        }

        protected async override void OnAppearing()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                switch (Convert.ToInt32(Utility.NotificationType))
                {
                    case (int)NotificationType.MessageNotification:
                        if (Utility.IsNotify)
                        {
                            // Only the message path waits one second before raising its event; the
                            // discussion path raises at once.
                            await Task.Delay(1000);
                            ShowMessage?.Invoke();
                        }
                        break;
                    case (int)NotificationType.DiscussionNotification:
                        if (Utility.IsNotify)
                        {
                            ShowDiscussionInvite?.Invoke();
                        }
                        break;
                }
            }
            // This runs only after any awaited delay, so the base call comes after the event is
            // raised.
            base.OnAppearing();
        }
    }
}
