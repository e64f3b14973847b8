/*
 * Lets the signed-in user name a custom discussion, pick users and create it. The constructor
 * makes sure the shared hub is started and loads all users; SearchCommand reloads the list from
 * the search endpoint. Picks are kept in selectedIds, which outlives each reload, so a user picked
 * under one search stays picked under another. CreateDiscussion posts the discussion, then the
 * invitations carrying the new id, notifies invitees through the server and the hub, resets the
 * form and opens the discussion.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs CustomDiscussionView: names a discussion, picks users, creates it, invites them and opens it.
    /// </summary>
    public class CustomDiscussionViewModel : BaseMyDiscussionViewModel
    {
        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        bool isHeader;
        string token = string.Empty;
        /// <summary>
        /// Holds the selection as user ids. A set ignores a duplicate add, and reloaded rows take
        /// their IsSelect from it.
        /// </summary>
        HashSet<string> selectedIds = new HashSet<string>();
        private string headerLogo;
        private string discussionName;
        private Command cmdMenu;
        private Command homeCommand;
        private Command searchCommand;
        private Command selectUserCommand;
        private Command createCommand;
        #endregion

        public CustomDiscussionViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInfo = new SignInRepository().GetSignInDetail();
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            SignId = signInfo.Id;
            HeaderLogo = Constants.HEADERLOGO;
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
            UserLists = new ObservableCollection<UserListModel>();
            // An existing connection that is not connected is handed to Utility to reopen. A
            // missing connection is started.
            if (SignalRService.hubConnection != null)
            {
                if (SignalRService.hubConnection.State != Microsoft.AspNetCore.SignalR.Client.HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
            }
            else
            {
                // Start is not awaited, so the user list load below begins at once.
                SignalRService.Start();
            }
            // The first load lists all users for this sign-in id.
            GetUsers(ApiURL.GetAllUsers + SignId);
        }

        #region "Properties"
        public string HeaderLogo
        {
            get { return headerLogo; }
            set { headerLogo = value; OnPropertyChanged("HeaderLogo"); }
        }

        public string DiscussionName
        {
            get { return discussionName; }
            set { discussionName = value; OnPropertyChanged("DiscussionName"); }
        }
        #endregion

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

        public Command HomeCommand
        {
            get
            {
                return homeCommand ?? (homeCommand = new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        Application.Current.MainPage = new MenuMaster();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        public Command SearchCommand
        {
            get
            {
                return searchCommand ?? (searchCommand = new Command(async (object text) =>
                {
                    var searchText = text as string;
                    if (Utility.IsNetworkAvailablity())
                    {
                        // Blank text reloads all users. Otherwise the text is trimmed and
                        // URL-escaped: "ann lee" becomes "ann%20lee" after SignId and a slash.
                        GetUsers(string.IsNullOrWhiteSpace(searchText) ? ApiURL.GetAllUsers + SignId
                            : ApiURL.GetSearchInviteUser + SignId + Resource.Slash + Uri.EscapeDataString(searchText.Trim()));
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        public Command SelectUserCommand
        {
            get
            {
                // The parameter must be the tapped UserListModel. Its IsSelect and selectedIds
                // change together.
                return selectUserCommand ?? (selectUserCommand = new Command((object sender) =>
                {
                    var user = sender as UserListModel;
                    user.IsSelect = !user.IsSelect;
                    if (user.IsSelect)
                    {
                        selectedIds.Add(user.MobUserId);
                    }
                    else
                    {
                        selectedIds.Remove(user.MobUserId);
                    }
                    // UserListModel raises no change events, so the row is put back to redraw it.
                    UserLists[UserLists.IndexOf(user)] = user;
                }));
            }
        }

        public Command CreateCommand
        {
            get
            {
                return createCommand ?? (createCommand = new Command(async () =>
                {
                    try
                    {
                        // Network is checked first, then that at least one user is picked. The
                        // discussion name itself is not checked here.
                        if (!Utility.IsNetworkAvailablity())
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                        else if (selectedIds.Count == 0)
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.UserSelectionValidationText, Resource.CANCEL);
                        }
                        else
                        {
                            IsVisibleLoadingView = true;
                            await CreateDiscussion();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                    finally
                    {
                        // Runs on every path, so the loading view is hidden even when
                        // CreateDiscussion returns early or throws.
                        IsVisibleLoadingView = false;
                    }
                }));
            }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Public and async void, so callers cannot await it. Overlapping calls each replace
        /// UserLists, and the last one to finish wins.
        /// </summary>
        public async void GetUsers(string url)
        {
            try
            {
                IsVisibleLoadingView = true;
                var response = await serviceApi.GetRequest(url, isHeader, token);
                // A null response leaves the current list unchanged.
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<UserListResponse>(response);
                    // The list is replaced before the code is checked, so a non-success code
                    // leaves it empty.
                    UserLists = new ObservableCollection<UserListModel>();
                    if (result.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        foreach (var item in result.UsersModel)
                        {
                            // Restores selection from selectedIds, so picks survive a new search.
                            item.IsSelect = selectedIds.Contains(item.MobUserId);
                            item.ProfilePic = Utility.ProfileImage(item.ProfileImg);
                            item.SelectUserCommand = SelectUserCommand;
                            UserLists.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadingView = false;
            }
        }

        /// <summary>
        /// Creates the discussion, sends the invitations with the new id, then notifies invitees by
        /// server and hub. Both the server notification and the hub messages are sent only when the
        /// invitation post succeeds.
        /// </summary>
        async System.Threading.Tasks.Task CreateDiscussion()
        {
            // A null name stays null. Otherwise leading and trailing spaces are dropped.
            var inviteRequest = new InviteRequestByView { IsMenuDiscussion = true, DiscussionName = DiscussionName?.Trim() };
            var invites = selectedIds.Select(id => new InviteUserModel { InvitationUserId = id, SignId = SignId }).ToList();
            var request = new CreateCustomDiscussionRequest { DiscussionName = inviteRequest.DiscussionName, SignId = SignId, InviteUserModels = invites };
            var data = await serviceApi.PostRequest(JsonConvert.SerializeObject(request), ApiURL.CreateCustomDiscussion, token, isHeader);
            // A null reply ends quietly with no alert, and the form keeps its name and picks.
            if (data == null)
            {
                return;
            }
            var response = JsonConvert.DeserializeObject<Responses>(data);
            if (response.ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                return;
            }
            // The server returns the new discussion id in MessageId. It goes to the navigation
            // model and to every invitation before they are posted.
            inviteRequest.CustomDicussionId = (int)response.MessageId;
            invites.ForEach(o => o.CustomDiscussionId = response.MessageId);
            var inviteData = await serviceApi.PostRequest(JsonConvert.SerializeObject(invites), ApiURL.SendInviteDiscussion, token, isHeader);
            // When the invitations fail, the user gets an alert but the code continues: the form
            // is still reset and the discussion is still opened.
            if (inviteData == null || JsonConvert.DeserializeObject<Responses>(inviteData).ResponseCode != Resource.SUCCESS_CODE)
            {
                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.ErrorMessageForInvites, Resource.CANCEL);
            }
            else
            {
                var fullName = (signInfo.FirstName + " " + signInfo.LastName).Trim();
                var notification = new InviteNotificationModel { FullName = fullName, DiscussionName = inviteRequest.DiscussionName, InviteUserModels = invites };
                // The notification reply is not checked.
                await serviceApi.PostRequest(JsonConvert.SerializeObject(notification), ApiURL.SendInviteByNotification, token, isHeader);
                var signalRService = new SignalRService();
                foreach (var invite in invites)
                {
                    // One hub message per invitee, sent in turn, each carrying that invitee's own
                    // invitation.
                    await signalRService.SendDiscussionInvites(new InviteDiscussionSignalRModel { FullName = fullName, DiscussionName = inviteRequest.DiscussionName, InviteUserModels = invite });
                }
            }
            // Resetting the name and selection before the reload makes every reloaded row come
            // back unpicked.
            DiscussionName = string.Empty;
            selectedIds.Clear();
            GetUsers(ApiURL.GetAllUsers + SignId);
            // Opens the new discussion modally with the id and trimmed name used for the
            // invitations.
            await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(new DiscussionTitleModel { CustomDicussionId = inviteRequest.CustomDicussionId, Title = inviteRequest.DiscussionName }));
        }
        #endregion
    }
}
