/*
 * Builds the side menu from items that pair a title and icon with a page type, and sets Detail to
 * a new page when one is picked; the one item with no page type triggers logout. GetMenuCounts
 * fetches the unread-message count and the invitation list from the server and writes the badges
 * of the two items kept in fields. It runs at construction, on Utility.GetMessageCount and
 * whenever the menu opens.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Repository;
using DaldaRex.Resources;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    /// <summary>
    /// The signed-in start: the side menu over the dashboard. The static events are subscribed
    /// once and act on the menu page shown last.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuMaster : MasterDetailPage
    {
        /// <summary>
        /// Each constructor overwrites this. The static handlers assume it is set before any of
        /// their events fire.
        /// </summary>
        static MenuMaster current;
        /// <summary>
        /// Held in fields so GetMenuCounts can update these two badges in place.
        /// </summary>
        readonly HomeMasterDetailPageMenuItem messagesItem, requestsItem;

        static MenuMaster()
        {
            Utility.ShowMenu += () => current.IsPresented = true;
            // GetMenuCounts changes bound menu items, so the call is posted to the main thread in
            // case the event is raised on another thread.
            Utility.GetMessageCount += () => Device.BeginInvokeOnMainThread(() => current.GetMenuCounts());
            DashboardPage.ShowMessage += () => current.ShowNotified(new MyMessagesView());
            DashboardPage.ShowDiscussionInvite += () => current.ShowNotified(new DiscussionRequestView());
        }

        public MenuMaster()
        {
            InitializeComponent();
            current = this;
            messagesItem = Item(Resource.MYMESSAGES, Constants.MYMESSAGES, typeof(MyMessagesView));
            requestsItem = Item(Resource.DISCUSSIONREQUEST, Constants.DISCUSSIONREQUEST, typeof(DiscussionRequestView));
            menuList.ItemsSource = new ObservableCollection<HomeMasterDetailPageMenuItem>
            {
                Item(Resource.HOME, Constants.HOME, typeof(DashboardPage)),
                Item(Resource.MYPROFILE, Constants.MYPROFILE, typeof(MyProfileView)),
                Item(Resource.MYFAVS, Constants.MYFAVS, typeof(MyFavsView)),
                messagesItem,
                Item(Resource.MYDISCUSSION, Constants.MYDISCUSSION, typeof(MenuDiscussionView)),
                Item(Resource.CustomDiscussion, Constants.CUSTOMDISCUSSION, typeof(CustomDiscussionView)),
                requestsItem,
                Item(Resource.MYSURVEYS, Constants.MYSURVEYS, typeof(MySurveysView)),
                Item(Resource.HELP, Constants.HELP, typeof(HelpView)),
                Item(Resource.LOGOUT, Constants.LOGOUT, null),
            };
            GetMenuCounts();
            // Badges refresh each time the menu opens; closing it (IsPresented false) is ignored.
            IsPresentedChanged += (sender, e) =>
            {
                if (IsPresented)
                {
                    GetMenuCounts();
                }
            };
        }

        static HomeMasterDetailPageMenuItem Item(string title, string icon, Type targetType)
        {
            return new HomeMasterDetailPageMenuItem { Title = title, Icon = icon, TargetType = targetType };
        }

        void ShowNotified(Page page)
        {
            Utility.IsNotify = false;
            Detail = page;
        }

        async void MenuList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing SelectedItem below raises this handler again with null, and this
                // pattern match turns that call away.
                if (!(e.SelectedItem is HomeMasterDetailPageMenuItem item))
                {
                    return;
                }
                menuList.SelectedItem = null;
                IsPresented = false;
                if (item.TargetType != null)
                {
                    // Each page type needs a public parameterless constructor for
                    // Activator.CreateInstance, and every pick builds a fresh page.
                    Detail = (Page)Activator.CreateInstance(item.TargetType);
                }
                else if (await DisplayAlert(Resource.LOGOUT, Resource.LOGOUTMSG, Resource.YES, Resource.No))
                {
                    // Logout clears and saves ISLOGIN, deletes the stored sign-in row, and
                    // replaces MainPage with LoginView, which drops this whole menu.
                    Application.Current.Properties[Resource.ISLOGIN] = false;
                    await Application.Current.SavePropertiesAsync();
                    new SignInRepository().DeleteSignInTable();
                    Utility.IsLoggedIn = false;
                    Application.Current.MainPage = new LoginView();
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// The badges: unread messages and pending discussion requests.
        /// </summary>
        async void GetMenuCounts()
        {
            try
            {
                // With no stored token, both requests go out with isHeader false and an empty
                // token.
                var signInfo = new SignInRepository().GetSignInDetail();
                var token = signInfo.Token ?? string.Empty;
                var isHeader = !string.IsNullOrEmpty(token);
                // A null response leaves the message badge unchanged.
                var countJson = await ServiceApi.Instance.GetRequest(ApiURL.GetMessageCount + signInfo.Id, isHeader, token);
                if (countJson != null)
                {
                    var count = JsonConvert.DeserializeObject<MessageCountResponse>(countJson);
                    messagesItem.InviteCount = count.MessageCount;
                    // For example, a success code with 3 unread shows 3. A count of 0, or any
                    // other code, hides the badge, though InviteCount is still set.
                    messagesItem.IsVisibleInviteCount = count.ResponseCode == Resource.SUCCESS_CODE && count.MessageCount > 0;
                }
                // If the first request throws, control goes to the catch, so this second request
                // is then skipped.
                var invitesJson = await ServiceApi.Instance.GetRequest(ApiURL.GetInvitationDiscussionList + signInfo.Id, isHeader, token);
                if (invitesJson != null)
                {
                    var invites = JsonConvert.DeserializeObject<InvitationListResponse>(invitesJson);
                    // A null list counts as 0, and 2 invitations show 2. Unlike the message badge,
                    // no response code is checked.
                    requestsItem.InviteCount = invites.InvitationListModels?.Count() ?? 0;
                    requestsItem.IsVisibleInviteCount = requestsItem.InviteCount > 0;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
    }
}
