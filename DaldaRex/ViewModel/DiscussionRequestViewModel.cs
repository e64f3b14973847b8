/*
 * Loads the signed-in user's pending discussion invitations from the API into a bindable list and
 * lets the user accept or decline each one. The constructor reads the stored sign-in record once
 * and keeps its token and an isHeader flag, which every request passes along. It also starts the
 * shared SignalR hub connection, or reopens it if it is not connected. GetInvitations rebuilds
 * Invitations and gives each row the shared accept and decline commands. SubscribeHub uses the
 * static hub connection to re-run GetInvitations on the UI thread when an invite for this user
 * arrives, and UnsubscribeHub disposes that one registration.
 */
using System;
using System.Collections.ObjectModel;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs DiscussionRequestView: the signed-in user's pending discussion invitations, accepted or declined.
    /// </summary>
    public class DiscussionRequestViewModel : BaseViewModel
    {
        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        /// <summary>
        /// True only when the stored sign-in record has a non-empty token; it is passed with token
        /// on every request this class makes.
        /// </summary>
        bool isHeader;
        string token = string.Empty;
        /// <summary>
        /// The registration returned by hubConnection.On; disposing it detaches this view model's
        /// invite callback from the shared connection.
        /// </summary>
        IDisposable inviteHandler;
        private ImageSource userPicture;
        private string headerLogo;
        private ObservableCollection<InvitationListModel> invitations;
        private bool isErrorVisible;
        private bool isVisibleLoadPopup;
        private Command cmdMenu;
        private Command acceptCommand;
        private Command declineCommand;
        #endregion

        public DiscussionRequestViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInfo = new SignInRepository().GetSignInDetail();
            // A null or empty token leaves token as its empty initial value and isHeader false, so
            // requests go out without the header flag.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            HeaderLogo = Constants.HEADERLOGO;
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
            // An existing connection in any state other than Connected is reopened through
            // Utility; a null connection is created through SignalRService.Start instead.
            if (SignalRService.hubConnection != null)
            {
                if (SignalRService.hubConnection.State != HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
            }
            else
            {
                SignalRService.Start();
            }
        }

        #region "Properties"
        public ImageSource UserPicture
        {
            get { return userPicture; }
            set { userPicture = value; OnPropertyChanged("UserPicture"); }
        }

        public string HeaderLogo
        {
            get { return headerLogo; }
            set { headerLogo = value; OnPropertyChanged("HeaderLogo"); }
        }

        public ObservableCollection<InvitationListModel> Invitations
        {
            get { return invitations; }
            set { invitations = value; OnPropertyChanged("Invitations"); }
        }

        public bool IsErrorVisible
        {
            get { return isErrorVisible; }
            set { isErrorVisible = value; OnPropertyChanged("IsErrorVisible"); }
        }

        public bool IsVisibleLoadPopup
        {
            get { return isVisibleLoadPopup; }
            set { isVisibleLoadPopup = value; OnPropertyChanged("IsVisibleLoadPopup"); }
        }
        #endregion

        #region "Hub"
        public void SubscribeHub()
        {
            // Hub callbacks are not raised on the UI thread, so the reload is marshalled there
            // because GetInvitations changes bound properties.
            inviteHandler = SignalRService.hubConnection.On<InviteDiscussionSignalRModel>(Resource.ReceiveDiscussionInviteText, invite =>
            {
                // Only invites addressed to the signed-in user reload the list; when
                // InviteUserModels is null the null-conditional yields null, which does not match
                // a non-null user id.
                if (invite.InviteUserModels?.InvitationUserId == signInfo.Id)
                {
                    Device.BeginInvokeOnMainThread(GetInvitations);
                }
            });
        }

        public void UnsubscribeHub()
        {
            // Does nothing if SubscribeHub never ran, because the handler is still null.
            inviteHandler?.Dispose();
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

        public Command AcceptCommand
        {
            // The parameter is cast with as, so anything other than an InvitationListModel arrives
            // as null; the resulting exception inside AcceptDecline is reported by GlobalError.
            get { return acceptCommand ?? (acceptCommand = new Command(async (object sender) => await AcceptDecline(sender as InvitationListModel, true))); }
        }

        public Command DeclineCommand
        {
            get { return declineCommand ?? (declineCommand = new Command(async (object sender) => await AcceptDecline(sender as InvitationListModel, false))); }
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// Declared async void so it can be handed to Device.BeginInvokeOnMainThread as an Action;
        /// callers cannot await it, so every exception is handled here.
        /// </summary>
        public async void GetInvitations()
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The user id is concatenated onto the endpoint with no separator, so the endpoint
                // string must already end where the id belongs.
                var response = await serviceApi.GetRequest(ApiURL.GetInvitationDiscussionList + signInfo.Id, isHeader, token);
                // A null response leaves the previous Invitations and IsErrorVisible exactly as
                // they were.
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<InvitationListResponse>(response);
                    // A new collection is assigned rather than the old one cleared, so the setter
                    // raises the change; a non-success code therefore still ends with an empty
                    // list.
                    Invitations = new ObservableCollection<InvitationListModel>();
                    if (result.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        foreach (var item in result.InvitationListModels)
                        {
                            item.AcceptCommand = AcceptCommand;
                            item.DeclineCommand = DeclineCommand;
                            Invitations.Add(item);
                        }
                    }
                    // The empty-state message shows when no row was added, whether the server had
                    // none or returned a non-success code.
                    IsErrorVisible = Invitations.Count == 0;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                // Runs on every path, so the load popup is hidden even after an error.
                IsVisibleLoadPopup = false;
            }
        }

        /// <summary>
        /// Sends one accept or decline. Only when the server reports success is the row removed
        /// locally, and an accept then opens the discussion it belongs to.
        /// </summary>
        async System.Threading.Tasks.Task AcceptDecline(InvitationListModel invitation, bool accept)
        {
            try
            {
                if (!Utility.IsNetworkAvailablity())
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    return;
                }
                // Accept and Decline are sent as opposite values, so exactly one of them is true
                // in every request.
                var request = new InvitationListModel { InviteId = invitation.InviteId, Accept = accept, Decline = !accept };
                var data = await serviceApi.PostRequest(JsonConvert.SerializeObject(request), ApiURL.AcceptDeclineInvitation, token, isHeader);
                // A null reply returns without an alert and leaves the row in the list.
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
                // The row is removed and the empty state updated before navigating, so the list is
                // already current when the user comes back.
                Invitations.Remove(invitation);
                IsErrorVisible = Invitations.Count == 0;
                if (accept)
                {
                    // The invitation's ids are copied into the key that MyDiscussionView uses to
                    // load the thread, with CustomDiscussionId converted by an explicit int cast.
                    var model = new DiscussionTitleModel
                    {
                        CatId = invitation.CatId,
                        SubCatId = invitation.SubCatId,
                        TDefId = invitation.TDefId,
                        CustomDicussionId = (int)invitation.CustomDiscussionId,
                        Title = invitation.CustomDicussionName
                    };
                    await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(model));
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #endregion
    }
}
