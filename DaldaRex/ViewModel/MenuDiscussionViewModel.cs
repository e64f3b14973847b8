/*
 * Lists the discussions the signed-in user has taken part in and opens any of them as a modal
 * thread. The constructor reads the stored sign-in record for the user id, token and header flag
 * and sets the header images; nothing loads until GetMenuDiscussions is called. That method
 * rebuilds MenuDiscussions and attaches the one shared MyDiscussionCommand to every row. The
 * command copies the tapped row's ids into a DiscussionTitleModel and pushes MyDiscussionView, or
 * shows a no-connection alert when offline.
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
    /// Backs MenuDiscussionView: the discussions the signed-in user took part in.
    /// </summary>
    public class MenuDiscussionViewModel : BaseViewModel
    {
        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        /// <summary>
        /// True only when the sign-in record carries a non-empty token; it travels with token on
        /// the list request.
        /// </summary>
        bool isHeader;
        string token = string.Empty;
        private ImageSource userPicture;
        private string headerLogo;
        private ObservableCollection<MenuDiscussionModel> menuDiscussions;
        private bool isErrorVisible;
        private bool isVisibleLoadPopup;
        private Command cmdMenu;
        private Command myDiscussionCommand;
        #endregion

        public MenuDiscussionViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInfo = new SignInRepository().GetSignInDetail();
            // signInfo is dereferenced directly, so a stored sign-in record must exist before this
            // view model is constructed.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            HeaderLogo = Constants.HEADERLOGO;
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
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

        public ObservableCollection<MenuDiscussionModel> MenuDiscussions
        {
            get { return menuDiscussions; }
            set { menuDiscussions = value; OnPropertyChanged("MenuDiscussions"); }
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

        public Command MyDiscussionCommand
        {
            get
            {
                // The row arrives as the command parameter and is cast with as; a
                // non-MenuDiscussionModel gives null, and the resulting exception is reported by
                // GlobalError.
                return myDiscussionCommand ?? (myDiscussionCommand = new Command(async (object sender) =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            var item = sender as MenuDiscussionModel;
                            // The row's ids are copied one to one, while DiscussionName becomes
                            // Title; MyDiscussionView uses these four ids to fetch and filter the
                            // thread.
                            var model = new DiscussionTitleModel
                            {
                                CatId = item.CatId,
                                SubCatId = item.SubCatId,
                                TDefId = item.TDefId,
                                CustomDicussionId = item.CustomDicussionId,
                                Title = item.DiscussionName
                            };
                            // Pushed modally, so MyDiscussionView's Back pops straight back to
                            // this list.
                            await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(model));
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
                }));
            }
        }
        #endregion

        /// <summary>
        /// async void, so the caller cannot await it; the load popup and every exception are
        /// handled inside.
        /// </summary>
        public async void GetMenuDiscussions()
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The user id is appended to the endpoint with no separator between them.
                var response = await serviceApi.GetRequest(ApiURL.GetMenuDiscussions + signInfo.Id, isHeader, token);
                // A null response keeps the previous list and empty-state flag.
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<MenuDiscussionResponse>(response);
                    // A fresh collection is assigned so the setter notifies the view; rows are
                    // then added one by one.
                    MenuDiscussions = new ObservableCollection<MenuDiscussionModel>();
                    // Only a success code adds rows; any other code leaves the new collection
                    // empty, which turns on the empty-state message below.
                    if (result.responseCode == Resource.SUCCESS_CODE)
                    {
                        foreach (var item in result.menuDiscussionModels)
                        {
                            item.MyDiscussionCommand = MyDiscussionCommand;
                            MenuDiscussions.Add(item);
                        }
                    }
                    // Shows the empty-state message whenever no row was added.
                    IsErrorVisible = MenuDiscussions.Count == 0;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                // Runs on every path, so the loading popup is hidden after errors as well.
                IsVisibleLoadPopup = false;
            }
        }
    }
}
