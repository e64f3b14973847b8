/*
 * Loads the tests the signed-in user has taken from the web API into SurveysLists, and sends row
 * taps either to the test screen or to that test's discussion screen. The constructor reads the
 * stored sign-in record and sets the token and header flag only when a token exists. It then
 * starts GetMySurveys without awaiting it, so the list fills in after construction while the
 * loading overlay is shown. Each returned item gets this view model's two commands attached, so a
 * tap on a row runs them with the tapped model as parameter. Navigation goes ahead only when the
 * network is available; otherwise a no-connection alert is shown.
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
    /// Backs MySurveysView: the tests the signed-in user took; a row opens the test.
    /// </summary>
    public class MySurveysViewModel : BaseMySurveysViewModel
    {
        #region "Variables"
        ServiceApi serviceApi;
        SignInUser signInfo;
        bool isHeader;
        /// <summary>
        /// The token stays empty and isHeader stays false when the stored sign-in has no token;
        /// both are passed to the request in GetMySurveys.
        /// </summary>
        string token = string.Empty;
        private bool isVisibleLoadPopup;
        private Command cmdMenu;
        private Command homeCommand;
        private Command testDefCommand;
        private Command testDiscussionCommand;
        #endregion

        public MySurveysViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInfo = new SignInRepository().GetSignInDetail();
            // Only a non-empty stored token turns on the authenticated header for requests.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            HeaderLogo = Constants.HEADERLOGO;
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
            // Not awaited, so the constructor returns before the list is loaded;
            // IsVisibleLoadPopup covers the wait.
            GetMySurveys();
        }

        public bool IsVisibleLoadPopup
        {
            get { return isVisibleLoadPopup; }
            set
            {
                isVisibleLoadPopup = value;
                // Raising the change lets the view show and hide its loading overlay as
                // GetMySurveys starts and finishes.
                OnPropertyChanged("IsVisibleLoadPopup");
            }
        }

        #region "Commands"
        public Command CommandOnMenu
        {
            get
            {
                // Built lazily once and cached, so every binding and every row shares the same
                // Command instance.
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
                        // Replaces the root page instead of pushing one, so the current navigation
                        // stack is dropped.
                        Application.Current.MainPage = new MenuMaster();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        public Command TestDefCommand
        {
            get
            {
                // The parameter is the tapped row's MySurveysModel, and a missing TDefId becomes
                // 0; for example, a null TDefId opens TestView(0).
                return testDefCommand ?? (testDefCommand = new Command(async (e) =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            var survey = e as MySurveysModel;
                            await Application.Current.MainPage.Navigation.PushModalAsync(new TestView((int)survey.TDefId.GetValueOrDefault()));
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

        public Command TestDiscussionCommand
        {
            get
            {
                return testDiscussionCommand ?? (testDiscussionCommand = new Command(async (e) =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            var survey = e as MySurveysModel;
                            // The discussion screen is keyed by the test definition id and titled
                            // with the test's name.
                            var model = new DiscussionTitleModel { TDefId = (int)survey.TDefId.GetValueOrDefault(), Title = survey.TestName };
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

        public async void GetMySurveys()
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The user id is appended directly to the GetMySurveys base URL with no separator.
                var response = await serviceApi.GetRequest(ApiURL.GetMySurveys + signInfo.Id, isHeader, token);
                var result = JsonConvert.DeserializeObject<MySurveyResponse>(response);
                // Each call starts from a new collection, so repeated loads do not add duplicates;
                // a non-success response code leaves it empty.
                SurveysLists = new ObservableCollection<MySurveysModel>();
                if (result.ResponseCode == Resource.SUCCESS_CODE)
                {
                    foreach (var item in result.MySurveys)
                    {
                        // Rows carry the shared commands so the item template can bind taps
                        // without reaching back to this view model.
                        item.TestDefCommand = TestDefCommand;
                        item.TopTestDiscussionCommand = TestDiscussionCommand;
                        SurveysLists.Add(item);
                    }
                }
                // Exactly one of the list and the error panel is visible: 3 items show the list,
                // and 0 items show the error panel.
                IsVisibleAnswer = SurveysLists.Count > 0;
                IsVisibleError = !IsVisibleAnswer;
            }
            catch (Exception ex)
            {
                // Any failure in the request or in parsing goes to GlobalError, and the visibility
                // flags keep their earlier values.
                Utility.GlobalError(ex);
            }
            finally
            {
                // Runs on success and on failure, so the loading overlay is always dismissed.
                IsVisibleLoadPopup = false;
            }
        }
    }
}
