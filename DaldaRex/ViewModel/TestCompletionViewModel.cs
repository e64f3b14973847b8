/*
 * Drives the test-completion screen for the test definition whose id is held in
 * TestCompletionView.DefId. The constructor reads the stored sign-in, then starts three requests
 * that fill TestCompletionModel, TestCompletionSubCats and TestCompletionTestDefs, and it starts
 * or reopens the SignalR hub connection. Each downloaded sub-category and test-definition item
 * gets this view model's cached commands, so taps on list rows come back here and push modal
 * pages. The share commands build text from the user's SpreadText, or from the server spread text
 * when that is empty, and append a link from GetFacebookShareUrl. Navigation commands share the
 * IsProcessStart flag so that only one push runs at a time.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Views;
using FFImageLoading.Transformations;
using Newtonsoft.Json;
using Plugin.FacebookClient;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using DaldaRex.Services;
using Microsoft.AspNetCore.SignalR.Client;
using DaldaRex.Resources;

namespace DaldaRex.ViewModel
{
    public class TestCompletionViewModel : BaseTestCompletionViewModel
    {

        #region Private Member Declaration

        /// <summary>
        /// Sign-in record read once in the constructor; its Id and Token are reused by every
        /// request and share-link call below.
        /// </summary>
        SignInUser signInfo;
        ServiceApi serviceApi;
        /// <summary>
        /// True only when the stored sign-in has a non-empty token; GetSpreads passes it as the
        /// header flag, while the three load methods are always called with true.
        /// </summary>
        bool isHeader;
        /// <summary>
        /// Backing fields for the commands; most are created lazily on first get and then reused,
        /// so every list item bound to them shares one instance.
        /// </summary>
        Command testDiscussionSubCateModel;
        Command cmdMenu;
        Command shareHideCommand;
        Command spreadCommand;
        Command testCompletionSubCateModel;
        Command testCompletionTDef;
        Command testDiscussionTDef;
        Command myTestDiscussionCommand;
        ISignInRepository signInRepository;
        Command shareTestCommand;
        Command homeCommand;
        /// <summary>
        /// Copy of the sign-in token when one exists, otherwise the empty string.
        /// </summary>
        string token = string.Empty;
        #endregion
        /// <summary>
        /// Constructor to initialized class
        /// </summary>
        public TestCompletionViewModel()
        {
            //Initialization
            signInRepository = new SignInRepository();
            // ServiceApi is taken as a shared instance rather than constructed here.
            serviceApi = ServiceApi.Instance;
            IsToggled = true;
            HeaderLogo = Constants.HEADERLOGO;
            //Set Sign In details
            signInfo = signInRepository.GetSignInDetail();
            // Token and header state are set only for a signed-in user; with no token, isHeader
            // stays false.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }

            // None of the three loads is awaited, so the constructor returns at once and the bound
            // collections and model fill in whenever each response arrives, in no fixed order.
            GetTestCompletionText(TestCompletionView.DefId, signInfo.Token, true);
            GetTestCompletionSubCat(TestCompletionView.DefId, signInfo.Token, true);
            GetTestCompletionTestDef(TestCompletionView.DefId, signInfo.Token, true);
            // An existing hub connection that is not in the Connected state is reopened through
            // Utility; when no connection object exists yet, the service is started from scratch.
            if (SignalRService.hubConnection != null)
            {
                if (SignalRService.hubConnection.State != HubConnectionState.Connected)
                    Utility.OpenSingalRConnection();
            }
            else
            {
                SignalRService.Start();
            }
        }

        public Command ShareHideCommand
        {
            get
            {
                // A new Command is built and stored on every get; running it only hides the share
                // panel.
                return shareHideCommand = new Command(() =>
                {
                    IsVisibleShare = false;
                });
            }
        }
        /// <summary>
        /// Loads the header text model for the given id. It is async void, so callers cannot await
        /// it and any failure only reaches Utility.GlobalError; with a null response or a
        /// non-success code, TestCompletionModel keeps its previous value.
        /// </summary>
        public async void GetTestCompletionText(int id, string token, bool isHeader)
        {
            try
            {
                // Short pause of 0.2 seconds before the request; the other two load methods wait
                // the same time.
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                // Builds the address as base, slash separator, then id, so id 15 gives the base
                // URL followed by the separator and 15.
                string url = ApiURL.GetTestCompletionText + Resource.Slash + id.ToString();
                var records = await serviceApi.GetRequest(url, isHeader, token);
                var response = JsonConvert.DeserializeObject<TestCompletionTextResponse>(records);
                if (response != null && response.ResponseCode == Resource.SUCCESS_CODE)
                {
                    TestCompletionModel = response.TestCompletionText;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        /// <summary>
        /// Fetches the spread text for a test definition and, as a side effect, copies it into
        /// ConsoleSpreadText, which CopyLinkCommand reads after awaiting this call. Returns null on
        /// a null response, a non-success code or any exception.
        /// </summary>
        public async Task<SpreadModel> GetSpreads(int defId)
        {
            SpreadModel spreads = null;
            try
            {
                // Unlike the load methods, no separator is added here; the id is appended straight
                // to ApiURL.GetSpreads.
                string url = ApiURL.GetSpreads + defId.ToString();
                // Uses the isHeader field, so a user without a token sends the request with the
                // header flag off.
                var response = await serviceApi.GetRequest(url, isHeader, signInfo.Token);
                if (response != null)
                {
                    var spreadResult = JsonConvert.DeserializeObject<ShareSpreadResponse>(response);
                    if (spreadResult.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        spreads = spreadResult.Spreads;
                        ConsoleSpreadText = spreads.SpreadText;
                    }
                }
                return spreads;

            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
        /// <summary>
        /// ShareSpread Command
        /// </summary>
        public Command SpreadCommand
        {
            get
            {
                // A fresh Command is created on each get. When run, it resolves the share text,
                // gets a share link, and posts to whichever social switch is on.
                return spreadCommand = new Command(async () =>
                {
                    try
                    {
                        var checkNetwork = Utility.IsNetworkAvailablity();
                        if (checkNetwork)
                        {
                            string spreadtext = string.Empty;
                            // Text the user typed wins; when SpreadText is blank or only
                            // whitespace, the server spread text is fetched, and a failed fetch
                            // leaves spreadtext null.
                            if (string.IsNullOrEmpty(SpreadText.Trim()))
                            {
                                var spreadResult = await GetSpreads(TestCompletionView.DefId);
                                spreadtext = spreadResult?.SpreadText;
                            }
                            else
                            {
                                spreadtext = SpreadText;
                            }
                            //Get Share link
                            string url = await this.GetFacebookShareUrl(signInfo.Id, TestCompletionView.DefId, true, signInfo.Token);
                            //Convert String to Url
                            Uri uriResponse = new Uri(url);
                            // Facebook is checked first with a case-insensitive match against the
                            // on text, so when both switches are on, only Facebook is used. When
                            // neither is on, nothing is shared and the share panel stays open.
                            if (FacebookSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                var shareContent = new FacebookShareLinkContent(spreadtext, uriResponse);
                                await CrossFacebookClient.Current.ShareAsync(shareContent);

                                IsVisibleShare = false;
                                return;
                            }
                            else if (TwitterSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                // Sharing to Twitter goes through a platform service resolved by
                                // DependencyService, which is given a package identifier, the text
                                // and the link.
                                await DependencyService.Get<ITwitterShare>().ShareContentOnSocialSites(Resource.TwitterSetPackage, spreadtext, uriResponse);

                                IsVisibleShare = false;
                                return;
                            }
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
        }
        /// <summary>
        /// Get List of SubCategory
        /// </summary>
        /// <param name="id">Category Id</param>
        /// <param name="token">Security Token </param>
        /// <param name="isHeader">Boolean value for header</param>
        /// <returns></returns>
        public async Task GetTestCompletionSubCat(int id, string token, bool isHeader)
        {
            try
            {
                // Forces a full garbage collection before each load; GetTestCompletionTestDef does
                // the same.
                GC.Collect();
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                // This method and the next join the base and id with a literal "/" instead of
                // Resource.Slash.
                string url = ApiURL.GetTestCompletionSubCategory + "/" + id.ToString();
                var records = await serviceApi.GetRequest(url, isHeader, token);
                var response = JsonConvert.DeserializeObject<TestCompletionSubCategoryResponse>(records);
                if (response != null && response.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // Replaces the whole collection instead of adding to it, so a reload rebinds
                    // the list instead of appending duplicates.
                    TestCompletionSubCats = new ObservableCollection<TestCompletionSubCatModel>(response.TextCompleteSubCate);
                    for (int i = 0; i < TestCompletionSubCats.Count; i++)
                    {
                        // Each row gets the shared discussion and select commands; reading these
                        // properties creates the commands on first use.
                        TestCompletionSubCats[i].CmdDiscussionSubCategory = TestDiscussionSubCateModel;
                        TestCompletionSubCats[i].CmdSelectSubCategory = TestCompletionSubCateModel;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        /// <summary>
        /// Get LIst of Test Definition by Category Id
        /// </summary>
        /// <param name="id">Category Id</param>
        /// <param name="token">Security Token</param>
        /// <param name="isHeader">Boolean type for Header</param>
        /// <returns></returns>
        public async Task GetTestCompletionTestDef(int id, string token, bool isHeader)
        {
            try
            {
                GC.Collect();
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                string url = ApiURL.GetTestCompletionTesDef + "/" + id.ToString();
                var records = await serviceApi.GetRequest(url, isHeader, token);
                var response = JsonConvert.DeserializeObject<TestCompletionTestDefResponse>(records);
                if (response != null && response.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // Same pattern as the sub-category load: new collection, then both
                    // test-definition commands attached to every row.
                    TestCompletionTestDefs = new ObservableCollection<TestCompletionTestDefModel>(response.TextCompleteTestDef);
                    for (int i = 0; i < TestCompletionTestDefs.Count; i++)
                    {
                        TestCompletionTestDefs[i].TDefDiscussionCommand = TestDiscussionTDef;
                        TestCompletionTestDefs[i].TDefCommand = TestCompletionTDef;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        /// <summary>
        /// Command for select SubCategory
        /// </summary>
        public Command TestCompletionSubCateModel
        {
            get
            {
                if (testCompletionSubCateModel == null)
                {
                    // Command parameter is the tapped TestCompletionSubCatModel row. It maps that
                    // row to a SubCategoryList with id, name and logo and pushes the SubCategories
                    // page modally.
                    testCompletionSubCateModel = new Command(async (e) =>
                    {

                        try
                        {
                            var checkNetwork = Utility.IsNetworkAvailablity();
                            if (checkNetwork)
                            {
                                // IsProcessStart acts as a re-entry guard: a second tap while a
                                // push is in flight is ignored. The flag is cleared after the
                                // push, on the offline branch and in the catch, so one failure
                                // does not lock the screen.
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    var data = e as TestCompletionSubCatModel;
                                    var model = new SubCategoryList() { Id = data.SubCatId, SubCatName = data.SubCatName, LogoName = data.LogoName };
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new SubCategories(model));
                                    IsProcessStart = false;
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                                IsProcessStart = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            IsProcessStart = false;
                            Utility.GlobalError(ex);
                        }


                    });
                }
                return testCompletionSubCateModel;
            }
        }
        /// <summary>       
        /// Command for Test Definition
        /// </summary>
        public Command TestCompletionTDef
        {
            get
            {
                if (testCompletionTDef == null)
                {
                    // Opens the TestView for the tapped test definition's TDefId, guarded by the
                    // same IsProcessStart flag as the other navigation commands.
                    testCompletionTDef = new Command(async (e) =>
                    {
                        try
                        {
                            var checkNetwork = Utility.IsNetworkAvailablity();
                            if (checkNetwork)
                            {
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    var data = e as TestCompletionTestDefModel;
                                    await Application.Current.MainPage.Navigation.PushModalAsync(new TestView(data.TDefId));
                                    IsProcessStart = false;
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                                IsProcessStart = false;
                            }

                        }
                        catch (Exception ex)
                        {
                            IsProcessStart = false;
                            Utility.GlobalError(ex);
                        }
                    });
                }
                return testCompletionTDef;
            }
        }

        /// <summary>
        /// Command for Test Definition Discussion
        /// </summary>
        public Command TestDiscussionTDef
        {
            get
            {
                if (testDiscussionTDef == null)
                {
                    // Opens the discussion page for a test definition. It looks the row up again
                    // by TDefId in the current collection and takes the first match, so a row no
                    // longer present after a reload leads to no navigation.
                    testDiscussionTDef = new Command(async (obj) =>
                    {
                        try
                        {
                            var checkNetwork = Utility.IsNetworkAvailablity();
                            if (checkNetwork)
                            {
                                if (!IsProcessStart)
                                {
                                    var data = obj as TestCompletionTestDefModel;
                                    var model = TestCompletionTestDefs.Where(o => o.TDefId == data.TDefId).FirstOrDefault();
                                    if (model != null)
                                    {
                                        // Flag is raised only after a match is found, so a missing
                                        // row never leaves IsProcessStart set.
                                        IsProcessStart = true;
                                        var result = new DiscussionTitleModel() { TDefId = model.TDefId, Title = model.TestName };
                                        await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(result));
                                        IsProcessStart = false;
                                    }
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                                IsProcessStart = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            IsProcessStart = false;
                            Utility.GlobalError(ex);
                        }


                    });
                }
                return testDiscussionTDef;
            }
        }
        /// <summary>
        /// Command to discusss sub category.
        /// </summary>
        public Command TestDiscussionSubCateModel
        {
            get
            {
                if (testDiscussionSubCateModel == null)
                {
                    // Opens the sub-category discussion, titled with the sub-category name. Unlike
                    // the other navigation commands it neither checks nor sets IsProcessStart, so
                    // repeated taps can push more than one page.
                    testDiscussionSubCateModel = new Command(async (e) =>
                     {
                         try
                         {
                             var checkNetwork = Utility.IsNetworkAvailablity();
                             if (checkNetwork)
                             {
                                 var data = e as TestCompletionSubCatModel;
                                 var model = TestCompletionSubCats.Where(o => o.SubCatId == data.SubCatId).FirstOrDefault();
                                 if (model != null)
                                 {
                                     var result = new DiscussionTitleModel() { SubCatId = model.SubCatId, Title = model.SubCatName };
                                     await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(result));
                                 }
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
                return testDiscussionSubCateModel;
            }
        }


        /// <summary>
        /// Opens the discussion page for the given test definition, titled with
        /// TestCompletionModel.TestName. Until GetTestCompletionText has filled that model it is
        /// null, and the resulting exception goes to GlobalError instead of navigating.
        /// </summary>
        public void TestDiscussionNavigation(int id)
        {
            try
            {
                var result = new DiscussionTitleModel() { TDefId = id, Title = TestCompletionModel.TestName };

                // The push is started without await, so this method returns before the page is
                // shown.
                Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(result));
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Test Discussion Menu navigation
        /// </summary>
        public Command MyTestDiscussionCommand
        {
            get
            {
                if (myTestDiscussionCommand == null)
                {
                    // Menu entry for discussing the current test; after the network check it hands
                    // the screen's DefId to TestDiscussionNavigation.
                    myTestDiscussionCommand = new Command(async () =>
                     {
                         try
                         {
                             var checkNetwork = Utility.IsNetworkAvailablity();
                             if (checkNetwork)
                             {
                                 TestDiscussionNavigation(TestCompletionView.DefId);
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
                return myTestDiscussionCommand;
            }
        }
        /// <summary>
        /// ShareTestCommand
        /// </summary>
        public Command ShareTestCommand
        {
            get
            {
                // Created once via the null-coalescing assignment. Opening the share panel also
                // clears SpreadText, so a share then falls back to server text unless the user
                // types something.
                return shareTestCommand = shareTestCommand ?? new Command((e) =>
                {
                    IsVisibleShare = true;
                    SpreadText = string.Empty;
                });

            }
        }
        /// <summary>
        /// Copy Link
        /// </summary>
        public Command CopyLinkCommand
        {
            get
            {
                // Builds text plus link and puts it on the clipboard through a platform service.
                // Unlike SpreadCommand there is no try/catch here, and the link is fetched before
                // the text is chosen.
                return new Command(async () =>
                {
                    var checkNetwork = Utility.IsNetworkAvailablity();
                    if (checkNetwork)
                    {
                        string shareText = string.Empty;
                        string uriResponse = await GetFacebookShareUrl(signInfo.Id, TestCompletionView.DefId, true, signInfo.Token);
                        // Only null or empty counts as missing here, unlike SpreadCommand's
                        // trimmed check, so whitespace-only SpreadText is copied as it is.
                        if (string.IsNullOrEmpty(SpreadText))
                        {
                            // The return value is ignored; the text comes from ConsoleSpreadText,
                            // which GetSpreads sets only on success, so a failed fetch reuses
                            // whatever value was there before.
                            await GetSpreads(TestCompletionView.DefId);
                            // Text and link are joined by one space: text "Try this" with link L
                            // gives "Try this L".
                            shareText = ConsoleSpreadText + " " + uriResponse;
                        }
                        else
                        {
                            shareText = SpreadText + " " + uriResponse;
                        }
                        // Null-conditional call: when no ICopyLinkService is registered, nothing
                        // is copied and no error is raised.
                        DependencyService.Get<ICopyLinkService>()?.CopyToLink(shareText);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });
            }

        }
        /// <summary>
        /// Redirect on home page
        /// </summary>
        public Command HomeCommand
        {
            get
            {
                // Cached like ShareTestCommand. Going home replaces the application's root page
                // with a new MenuMaster instead of popping the modal pages pushed from here.
                return homeCommand = homeCommand ?? new Command(async () =>
                 {
                     var checkNetwork = Utility.IsNetworkAvailablity();
                     if (checkNetwork)
                     {
                         Application.Current.MainPage = new MenuMaster();
                     }
                     else
                     {
                         await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                     }
                 });
            }
        }

    }
}
