/*
 * Shows the test definitions of the sub-category held in the static SubCategories.subCategory,
 * which must be set before construction because the constructor reads its Id, name and logo. The
 * constructor loads the stored sign-in record, chooses whether to send the token, and starts
 * GetTestsBySubCatId for that sub-category and user. That method maps each response into a
 * TestDefListModel carrying this view model's two row commands, or switches the screen to an error
 * message when nothing comes back. The row commands push TestView or MyDiscussionView modally.
 * They share the IsProcessStart flag, so only one tap is handled at a time. Back pops the modal,
 * and Home replaces the root page.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// The tests of one sub-category (SubCategories.subCategory, set before this is built).
    /// </summary>
    public class SubCategoriesViewModel : BaseSubCatViewModel
    {
        private string token = string.Empty;
        ServiceApi serviceApi;
        bool isHeader = false;
        SignInUser signInfo;
        /// <summary>
        /// Used only in the constructor to read the stored sign-in details.
        /// </summary>
        ISignInRepository signInRepository;

        public SubCategoriesViewModel()
        {
            serviceApi = ServiceApi.Instance;
            signInRepository = new SignInRepository();
            // The collection exists and the list is visible before loading; the empty-result
            // branch later hides the list and shows the error.
            TestDefinitions = new ObservableCollection<TestDefListModel>();
            IsTestListVisible = true;
            HeaderLogo = Constants.HEADERLOGO;
            signInfo = signInRepository.GetSignInDetail();
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            // SubCategories.subCategory must already be set; its Id both fills the header and
            // selects which tests are requested.
            ID = SubCategories.subCategory.Id;
            SubCatName = SubCategories.subCategory.SubCatName;
            SubCatLogo = SubCategories.subCategory.LogoName;
            // The returned Task is not awaited, so the constructor returns at once; failures are
            // handled inside the method's own catch.
            GetTestsBySubCatId(ID, signInfo.Id);
        }

        public async Task GetTestsBySubCatId(int id, string userId)
        {
            try
            {
                IsVisibleLoadPopup = true;
                // For example, id 12 and userId "u1" give GetTastBySubCatId + "12/u1".
                string webUrl = ApiURL.GetTastBySubCatId + id.ToString() + "/" + userId;
                string response = await serviceApi.GetRequest(webUrl, isHeader, token);
                // A null response skips deserialization, so it reaches the no-tests branch rather
                // than the parser.
                var getLists = response == null ? null : JsonConvert.DeserializeObject<List<TestDefResponse>>(response);
                // A null list and an empty list both lead to the same error message.
                if (getLists != null && getLists.Count > 0)
                {
                    foreach (var item in getLists)
                    {
                        // Items are appended to the existing collection, each with the shared row
                        // commands, and the response's LogoName is mapped to Logo.
                        TestDefinitions.Add(new TestDefListModel()
                        {
                            Id = item.Id,
                            TestName = item.TestName,
                            Logo = item.LogoName,
                            testCode = item.TestCode,
                            subCatId = item.SubCatId,
                            TopTestDiscussionCommand = TestDiscussionCommand,
                            TestDefCommand = TestDefinationCommand
                        });
                    }
                }
                else
                {
                    // Swaps the list for the error panel and its message.
                    IsTestErrorVisible = true;
                    IsTestListVisible = false;
                    TestErrorMsg = Resource.NO_TESTDEFINITION;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            finally
            {
                // Hides the loader whether loading succeeded, found nothing or threw.
                IsVisibleLoadPopup = false;
            }
        }

        private Command testDefinationCommand;
        public Command TestDefinationCommand
        {
            get
            {
                if (testDefinationCommand == null)
                {
                    testDefinationCommand = new Command(async (e) =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                // IsProcessStart drops further taps while a push is in progress;
                                // it is cleared after PushModalAsync completes.
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    var ev = e as TestDefListModel;
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new TestView(ev.Id));
                                    IsProcessStart = false;
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Clearing the flag on failure keeps later taps from being ignored for
                            // good.
                            IsProcessStart = false;
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return testDefinationCommand;
            }
        }

        private Command testDiscussionCommand;
        public Command TestDiscussionCommand
        {
            get
            {
                if (testDiscussionCommand == null)
                {
                    testDiscussionCommand = new Command(async (e) =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                if (!IsProcessStart)
                                {
                                    // Shares the same IsProcessStart flag as the test command, so
                                    // a test tap and a discussion tap cannot run at once.
                                    IsProcessStart = true;
                                    var ev = e as TestDefListModel;
                                    // The discussion screen is keyed by the test definition id and
                                    // titled with the test name.
                                    DiscussionTitleModel discussionTitle = new DiscussionTitleModel()
                                    {
                                        TDefId = ev.Id,
                                        Title = ev.TestName
                                    };
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(discussionTitle));
                                    IsProcessStart = false;
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Clears the shared flag after a failure so both row commands keep
                            // working.
                            IsProcessStart = false;
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return testDiscussionCommand;
            }
        }

        private Command backCommand;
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
                            // Back also needs the network; offline, it shows the alert instead of
                            // closing this modal.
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

        private Command homeCommand;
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
                            // Replaces the root page, which discards the modal stack this screen
                            // is on.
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
    }
}
