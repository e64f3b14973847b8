/*
 * Shows the signed-in user's chat conversations with unread counts and favourite stars. Taps lead
 * to a chat, a new-message picker or the blocked-user list. The constructor reads the stored
 * sign-in record and swaps the static handler on Utility.GetRefreshList, so a pushed refresh
 * reloads the list for the newest instance only. GetChatHistory rebuilds ChatHistories from server
 * rows. FavorateCommand flips a row's star only after the server accepts the change. Navigation
 * commands go through Navigate, which checks connectivity before pushing a modal page.
 */
using System;
using System.Collections.ObjectModel;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs MyMessagesView: the signed-in user's conversations, their favourite star and unread
    /// counts, and the way to a new message and to the blocked users.
    /// </summary>
    public class MessagesViewModel : BaseMessagesViewModel
    {
        #region "Variables"
        public ISignInRepository signInRepository;
        ServiceApi serviceApi;
        SignInUser signInfo;
        bool isHeader;
        string token = string.Empty;
        /// <summary>
        /// Static so that a newly built instance can detach the delegate the previous instance
        /// registered, keeping a single refresh handler on Utility.GetRefreshList.
        /// </summary>
        static Utility.GetRefeshChatListDelegate refreshList;
        #endregion
        #region "Constructor."
        public MessagesViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInRepository = new SignInRepository();
            signInfo = signInRepository.GetSignInDetail();
            HeaderLogo = Constants.HEADERLOGO;
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
            // Only the newest list is refreshed when a chat message is pushed.
            Utility.GetRefreshList -= refreshList;
            // The delegate captures this instance and its signInfo; the reload is marshalled to
            // the UI thread because GetChatHistory replaces bound collections and flags.
            refreshList = () => Device.BeginInvokeOnMainThread(() => GetChatHistory(signInfo.Id));
            Utility.GetRefreshList += refreshList;
        }
        #endregion

        /// <summary>
        /// async void, so callers, including the refresh delegate, cannot await it; the loading
        /// popup is shown for the duration and hidden in finally.
        /// </summary>
        public async void GetChatHistory(string userId)
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The endpoint and user id are joined with Resource.Slash before the request is
                // sent.
                var response = await serviceApi.GetRequest(ApiURL.GetChatHistory + Resource.Slash + userId, isHeader, token);
                // DeserializeObject throws on a null reply, which lands in the catch and goes to
                // GlobalError with the previous list kept.
                var result = JsonConvert.DeserializeObject<ChatHistoryResponse>(response);
                // A fresh collection is assigned so the setter notifies the view; a non-success
                // code leaves it empty.
                ChatHistories = new ObservableCollection<ChatHistoryModel>();
                if (result.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // Each server row becomes a new display row. The hh in the time format gives a
                    // 12-hour clock, so 14:30 appears as 02:30 PM after the abbreviated month and
                    // two-digit day. FavEnable 1 picks the favourite icon, and any other value
                    // picks the plain one. A ChatCount of 3 gives bold black text with a visible
                    // badge reading 3, while 0 gives gray text and a hidden badge.
                    foreach (var item in result.ChatHistories)
                    {
                        // Unread conversations are bold and show their count.
                        ChatHistories.Add(new ChatHistoryModel
                        {
                            MsgGroupId = item.MsgGroupId, ChatText = item.ChatText, SenderId = item.SenderId, ReceiverId = item.ReceiverId, FullName = item.FullName,
                            ProfileImg = Utility.ProfileImage(item.ProfileImg), ChatTime = item.ChatTime.ToString("MMM dd, hh:mm tt"),
                            Favorite = item.FavEnable == 1 ? Constants.FEVORITE : Constants.NONFEVORITE,
                            ChatTextAttribute = item.ChatCount > 0 ? FontAttributes.Bold : FontAttributes.None,
                            ChatTextColor = item.ChatCount > 0 ? Color.Black : Color.Gray,
                            ChatTextCount = item.ChatCount, ChatTextCountVisible = item.ChatCount > 0,
                            FavorateCommand = FavorateCommand, UserTapCommand = UserTapCommand
                        });
                    }
                }
                // Shows the empty-state message when no conversation was added.
                IsVisibleError = ChatHistories.Count == 0;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadPopup = false;
            }
        }

        #region "Commands"
        public Command CommandOnMenu
        {
            get
            {
                return cmdMenu ?? (cmdMenu = new Command(() =>
                {
                    try
                    {
                        Utility.PresentMenu();
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        public Command MenubarCommand
        {
            get
            {
                // Each tap flips the overflow popup between shown and hidden.
                return menubarCommand ?? (menubarCommand = new Command(() => IsMenuBarPopup = !IsMenuBarPopup));
            }
        }

        public Command SendNew
        {
            get
            {
                // The page is passed as a factory, so SelectUserView is built only after the
                // connectivity check in Navigate passes.
                return sendNew ?? (sendNew = new Command(async () => await Navigate(() => new SelectUserView())));
            }
        }

        public Command BlockUserCommand
        {
            get
            {
                return blockUserCommand ?? (blockUserCommand = new Command(async () =>
                {
                    // The popup is closed before navigating, so it is not open when the user
                    // returns.
                    IsMenuBarPopup = false;
                    await Navigate(() => new BlockedUserView());
                }));
            }
        }

        public Command UserTapCommand
        {
            get
            {
                return userTapCommand ?? (userTapCommand = new Command(async (object sender) =>
                {
                    var chat = sender as ChatHistoryModel;
                    // The other party is whichever side is not the signed-in user. If SenderId
                    // equals the user's id, ReceiverId is used; otherwise SenderId is used. The
                    // row's name and picture are reused for the chat header.
                    var user = new SearchUserModel { MobUserId = chat.SenderId == signInfo.Id ? chat.ReceiverId : chat.SenderId, FirstName = chat.FullName, ProfileImg = chat.ProfileImg };
                    await Navigate(() => new ChatView(user));
                }));
            }
        }

        public Command FavorateCommand
        {
            get
            {
                return favorateCommand ?? (favorateCommand = new Command(async (object sender) =>
                {
                    try
                    {
                        var chat = sender as ChatHistoryModel;
                        // The requested state is the opposite of the row's current icon: a starred
                        // row sends FavEnable 0, and any other row sends 1.
                        var favEnable = chat.Favorite == Constants.FEVORITE ? 0 : 1;
                        var requestData = JsonConvert.SerializeObject(new FavMsgGroupModel { MsgId = chat.MsgGroupId, UserId = signInfo.Id, FavEnable = favEnable });
                        // A null reply from PostRequest makes DeserializeObject throw, which is
                        // caught below and reported through GlobalError.
                        var response = JsonConvert.DeserializeObject<Responses>(await serviceApi.PostRequest(requestData, ApiURL.MarkFavoriteMessage, token, isHeader));
                        if (response.ResponseCode == Resource.SUCCESS_CODE)
                        {
                            // The icon changes only after the server confirms, so a rejected
                            // request leaves the row unchanged and shows the server's message.
                            chat.Favorite = favEnable == 1 ? Constants.FEVORITE : Constants.NONFEVORITE;
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Shared by the navigation commands: pushes the page built by the factory as a modal when
        /// the network is available, otherwise shows the no-connection alert without creating the
        /// page.
        /// </summary>
        async System.Threading.Tasks.Task Navigate(Func<Page> page)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    await Application.Current.MainPage.Navigation.PushModalAsync(page());
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #endregion

        #region PRIVATE FIELDS
        /// <summary>
        /// Backing fields for the lazily created commands; each getter builds its command on first
        /// read and returns the same instance afterwards.
        /// </summary>
        private Command cmdMenu;
        private Command menubarCommand;
        private Command sendNew;
        private Command blockUserCommand;
        private Command userTapCommand;
        private Command favorateCommand;
        #endregion
    }
}
