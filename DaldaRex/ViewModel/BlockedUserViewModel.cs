/*
 * Loads the signed-in user's blocked users from the service API into a bindable collection and
 * lets the user unblock them. The constructor reads the stored sign-in details, takes the token
 * and header flag from them, and starts the list load. Each row gets the shared UnblockCommand.
 * That command asks for confirmation, then posts an unblock request through MarkBlockUser, and a
 * successful reply reloads the whole list. Loading, error text and error visibility reach the view
 * through property change notifications, and the back and home commands only navigate when the
 * network check passes.
 */
using System;
using System.Collections.ObjectModel;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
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
    public class BlockedUserViewModel : ObservableObject
    {
        #region "Variables"
        /// <summary>
        /// The token stays empty and isHeader stays false when the stored sign-in has no token;
        /// both values are passed unchanged to every GET request.
        /// </summary>
        ServiceApi serviceApi;
        SignInUser signInfo;
        ISignInRepository signInRepository;
        bool isHeader;
        string token = string.Empty;
        #endregion
        #region "Constructor."
        public BlockedUserViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInRepository = new SignInRepository();
            HeaderLogo = Constants.HEADERLOGO;
            // The stored sign-in is kept for later, because its Id and Token are reused for the
            // unblock request and for each reload.
            signInfo = signInRepository.GetSignInDetail();
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            // This call is not awaited, because the method returns void. The constructor returns
            // before the list arrives, and the view sees the result only through property change
            // notifications.
            GetBlockedUsersList(signInfo.Id);
        }
        #endregion
        #region "PROPERITES"
        public string HeaderLogo
        {
            get { return headerLogo; }
            set
            {
                headerLogo = value;
                OnPropertyChanged("HeaderLogo");
            }
        }

        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
            }
        }

        public bool IsErrorVisible
        {
            get
            {
                return isErrorVisible;
            }
            set
            {
                isErrorVisible = value;
                OnPropertyChanged("IsErrorVisible");
            }
        }
        public ObservableCollection<BlockUser> BlockUsersList
        {
            get
            {
                return blockUsersList;
            }
            set
            {
                blockUsersList = value;
                OnPropertyChanged("BlockUsersList");
            }
        }
        #endregion
        #region "Commands"
        public Command BackCommand
        {
            get
            {
                if (backCommand == null)
                {
                    backCommand = new Command(async () =>
                    {
                        try
                        {
                            // With no network the modal page stays open and only an alert is
                            // shown.
                            if (Utility.IsNetworkAvailablity())
                            {
                                 await Application.Current.MainPage.Navigation.PopModalAsync();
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
                    });
                }
                return backCommand;
            }
        }



        public Command HomeCommand
        {
            get
            {
                if (homeCommand == null)
                {
                    homeCommand = new Command(async () =>
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            // This replaces the whole main page instead of popping the modal, so
                            // the current navigation stack is discarded.
                            Application.Current.MainPage = new MenuMaster();
                        }
                        else
                        {
                            await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    });
                }
                return homeCommand;
            }
        }

        public async void GetBlockedUsersList(string userId)
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The user id is appended directly to the base path with no separator or encoding
                // added here.
                var url = ApiURL.GetBlockedUsers + userId;
                var response = await serviceApi.GetRequest1(url, isHeader, token);
                var result = JsonConvert.DeserializeObject<BlockUsersResponse>(response);
                // A new empty collection is assigned before the response code is checked. A failed
                // reply therefore clears the old rows rather than leaving them visible.
                BlockUsersList = new ObservableCollection<BlockUser>();
                if (result.responseCode == Resource.SUCCESS_CODE)
                {
                    foreach (var item in result.blockUserModels)
                    {
                        // Each row's image is converted from base64. The row also receives this
                        // view model's UnblockCommand, so its button binds back here.
                        BlockUsersList.Add(new BlockUser { BlockedUserId = item.BlockedUserId, FullName = item.FullName, ProfileImg = Utility.ConvertBase64toImage(item.ProfileImg), SignUserId = item.SignUserId, UnblockUserCommand = UnblockCommand });
                    }
                }
                else
                {
                    // Any response code other than the success code shows the no-record message.
                    IsErrorVisible = true;
                    ErrorMsg = Resource.NO_RECORD_FOUND;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                // The loader is hidden whether the load succeeds, fails or throws.
                IsVisibleLoadPopup = false;
            }
        }
        public Command UnblockCommand
        {
            get
            {
                if (unblockCommand == null)
                {
                    // The command parameter is taken as the BlockUser row. Its FullName goes into
                    // the confirmation text, and its BlockedUserId becomes the receiver in the
                    // request.
                    unblockCommand = new Command(async (object sender) =>
                    {
                        try
                        {
                            var user = sender as BlockUser;
                            var ans = await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.UNBLOCKUSERMSG + user.FullName + Resource.QUESTIONMARK, Resource.YES, Resource.No);
                            if (ans)
                            {
                                await MarkBlockUser(user.BlockedUserId);
                            }
                            else
                            {
                                // Declining the dialog sends no request.
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return unblockCommand;
            }
        }
        /// <summary>
        /// Sends a RestrictRequest with Block set to false for the given receiver. It returns true
        /// whenever no exception is thrown, even when the server reports failure, and returns false
        /// only from the catch.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> MarkBlockUser(string blockId)
        {
            try
            {
                RestrictRequest blockRequest = new RestrictRequest();
                blockRequest.SignUserId = signInfo.Id;
                blockRequest.ReceiverUserId = blockId;
                blockRequest.Block = false;
                var requestData = JsonConvert.SerializeObject(blockRequest);
                var data = await serviceApi.PostRequest(requestData, ApiURL.MarkRestrictedUser, signInfo.Token, true);
                if (data != null)
                {
                    var response = JsonConvert.DeserializeObject<Responses>(data);
                    // On success the list is rebuilt from the server instead of removing the row
                    // locally. On failure the server's own message is shown.
                    if (response.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        // The reload is not awaited, so this method returns before the new list is
                        // in place.
                        GetBlockedUsersList(signInfo.Id);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                    }
                }
                else
                {
                    // A null reply shows the same no-record message that the list load uses.
                    IsErrorVisible = true;
                    ErrorMsg = Resource.NO_RECORD_FOUND;
                }
                return true;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return false;
            }
        }
        /// <summary>
        /// This public auto-property is the storage behind IsVisibleLoadPopup. Assigning to it
        /// directly raises no change notification, so the view only updates through
        /// IsVisibleLoadPopup.
        /// </summary>
        public bool isVisibleloadPopup { get; set; }
        public bool IsVisibleLoadPopup
        {
            get
            {
                return isVisibleloadPopup;
            }
            set
            {
                isVisibleloadPopup = value;
                OnPropertyChanged("IsVisibleLoadPopup");
            }
        }
        #endregion

        #region PRIVATE FIELDS
        /// <summary>
        /// The command fields start null. Each command is created on the first getter call and
        /// reused afterwards, so every row shares one UnblockCommand instance.
        /// </summary>
        private Command backCommand;
        private Command homeCommand;
        private string headerLogo;
        private ObservableCollection<BlockUser> blockUsersList;
        private string errorMsg;
        private bool isErrorVisible;
        private Command unblockCommand;
        #endregion
    }
}
