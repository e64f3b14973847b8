/*
 * Drives the dashboard. On construction it records the login flag and reads the saved sign-in
 * record, then loads the user's picture, categories and test definitions from the service and
 * registers the device's push token. Each loaded list item is given shared commands from this
 * class, so taps on a category or test come back here to open a category page, a discussion page
 * or a test, to toggle a favourite, or to open the share popup. ShareCommand sets IsVisibleShare,
 * DefId and SpreadText, and SpreadCommand and CopyLinkCommand read them later. The navigation
 * commands check and set IsProcessStart, so further taps are ignored while a navigation is in
 * progress.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.ViewModel;
using DaldaRex.Views;
using Newtonsoft.Json;
using Plugin.FacebookClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModels
{
    public class DashboardViewModel : BaseCategoriesViewModel
    {
        ISignInRepository signInRepository;
        /// <summary>
        /// Stays empty unless the saved sign-in record has a token. isHeader becomes true only in
        /// that case too, and both are passed to the category and definition requests.
        /// </summary>
        string token = string.Empty;
        ServiceApi serviceApi;
        bool isHeader;
        SignInUser signInfo;
        /// <summary>
        /// Holds the last spread fetched successfully. GetSpreads returns it even when a later
        /// fetch does not replace it.
        /// </summary>
        SpreadModel spreads;
        public DashboardViewModel()
        {
            try
            {
                serviceApi = ServiceApi.Instance;
                // Marks the session as logged in and persists the application properties. The save
                // is started but not awaited.
                Xamarin.Forms.Application.Current.Properties[Resource.ISLOGIN] = true;
                Xamarin.Forms.Application.Current.SavePropertiesAsync();
                signInRepository = new SignInRepository();
                CategoryList = new ObservableCollection<CategoriesListModel>();
                TestDefs = new ObservableCollection<TestDefListModel>();
                signInfo = new SignInUser();
                signInfo = signInRepository.GetSignInDetail();
                HeaderLogo = CommonHelper.Constants.HEADERLOGO;
                if (!string.IsNullOrEmpty(signInfo.Token))
                {
                    token = signInfo.Token;
                    isHeader = true;
                }
                // The two loaders below are not awaited, so the category and definition requests
                // run alongside the rest of the constructor. Each loader catches its own errors.
                GetProfileImage(signInfo.ProfileImg);
                GetCategory(signInfo.Id, token, isHeader);
                GetDefinitions(token, isHeader);

                DependencyService.Get<IGetDeviceInformation>().GetDeviceInformation();
                // Passes the saved token, which may be empty, as the authorization for registering
                // the push token.
                InsertNotificationToken(signInfo.Id, signInfo.Token);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Chooses the picture source from the stored profile value. An empty value or the
        /// no-profile URL gives the default image. Any other value containing "UploadProfiles" is
        /// assigned directly as an image location through ImageSource's implicit string conversion.
        /// Every remaining value is decoded as base64 image data.
        /// </summary>
        public void GetProfileImage(string profileImage)
        {
            if (!string.IsNullOrEmpty(profileImage))
            {
                //custome Profile images
                if (profileImage.Contains("UploadProfiles"))
                {
                    if (profileImage == CommonHelper.Constants.NoProfileURL)
                        UserPicture = CommonHelper.Constants.DEFAULTPROFILE;
                    else
                        UserPicture = profileImage;
                }
                else
                {
                    UserPicture = Utility.ConvertBase64toImage(profileImage);
                }
            }
            else
            {
                UserPicture = CommonHelper.Constants.DEFAULTPROFILE;
            }
        }

        Command cmdMenu;
        /// <summary>
        /// The command is created on first read and cached, so every binding gets the same
        /// instance.
        /// </summary>
        public Command CommandOnMenu
        {
            get { 
                return cmdMenu ?? (cmdMenu = new Command(() => { 
                    try {
                        Utility.PresentMenu();
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }
                })); 
            }
        }

        /// <summary>
        /// Opens the category page for the given id. The page gets a fresh model that copies only
        /// the id, name, favourite icon and logo from the list entry. IsProcessStart is cleared on
        /// every path, including an id that matches no entry, because the calling command sets it
        /// and does not await this method.
        /// </summary>
        async void CategoryNavigation(int id)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    var category = CategoryList.Where(o => o.Id == id).FirstOrDefault();
                    if (category != null)
                    {
                        var categoryModel = new CategoriesListModel()
                        {
                            Id = id,
                            CategoryName = category.CategoryName,
                            FvIcon = category.FvIcon,
                            Logo = category.Logo,
                        };
                        await App.Current.MainPage.Navigation.PushModalAsync(new CategoriesView(categoryModel));
                        IsProcessStart = false;
                    }
                }
                else
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    IsProcessStart = false;
                }
            }
            catch (Exception ex)
            {
                IsProcessStart = false;
                Utility.GlobalError(ex);
            }
            finally
            {
                IsProcessStart = false;
            }
        }

        /// <summary>
        /// Flips the favourite state of the entry with the given id and re-applies the current
        /// state to every other entry, so each icon matches its flag. For example, with A favourite
        /// and B not, toggling B makes both favourites, and toggling A afterwards leaves only B. An
        /// id that matches nothing only re-applies the existing states.
        /// </summary>
        public void FavNonFavCategory(int id)
        {
            try
            {
                foreach (var item in CategoryList)
                {
                    if (item.Id == id)
                    {
                        if (item.Isflag)
                        {
                            NonFavorite(item);
                        }
                        else
                            Favorite(item);
                    }
                    else
                    {
                        if (item.Isflag)
                            Favorite(item);
                        else
                            NonFavorite(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Favorite and NonFavorite set FvIcon and Isflag together, so the icon always matches the
        /// state that MarkFevoriteItem sends.
        /// </summary>
        public void Favorite(CategoriesListModel categoriesListModel)
        {
            try
            {
                categoriesListModel.FvIcon = Constants.FEVORITE;
                categoriesListModel.Isflag = true;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        public void NonFavorite(CategoriesListModel categoriesListModel)
        {
            try
            {
                categoriesListModel.FvIcon = Constants.NONFEVORITE;
                categoriesListModel.Isflag = false;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Sends the entry's current Isflag to the server as IsEnable 1 or 0. It must therefore run
        /// after FavNonFavCategory has flipped the flag, as FavoriteCommand does. Only a
        /// non-success reply is shown to the user, and the local toggle stays in place either way.
        /// </summary>
        public async void MarkFevoriteItem(int id)
        {
            try
            {
                var category = CategoryList.Where(o => o.Id == id).FirstOrDefault();
                if (category != null)
                {
                    var markFavorite = new FavoriteModel()
                    {
                        CatId = category.Id.ToString(),
                        SubCatId=null,
                        UserId = signInfo.Id
                    };
                    if (category.Isflag)
                        markFavorite.IsEnable = 1;
                    else
                        markFavorite.IsEnable = 0;
                    var request = JsonConvert.SerializeObject(markFavorite);
                    // The request task starts here and is awaited on the next line as it is
                    // deserialized.
                    var result = serviceApi.PostRequest(request, ApiURL.MarkFavorite, signInfo.Token, isHeader);
                    var deserilizeData = JsonConvert.DeserializeObject<Responses>(await result);
                    if (deserilizeData.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        var strMsg = deserilizeData.ResponseMessage;
                    }
                    else
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, deserilizeData.ResponseMessage, Resource.Ok);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Fetches the user's categories and appends one list entry per result. An item with
        /// FavEnable equal to 1 becomes a favourite, and any other value becomes a non-favourite.
        /// Entries are added to the existing CategoryList without clearing it, and all of them
        /// share the cached category, discussion and favourite commands.
        /// </summary>
        public async Task GetCategory(string userId, string token, bool isHeader)
        {
            try
            {
                GC.Collect();
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                // Waits 0.2 seconds after showing the loading indicators, before the request is
                // sent.
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                var url = ApiURL.GetCategories + userId;
                var response = await serviceApi.GetRequest(url, isHeader, token);
                // A null response leaves the list unchanged, and the finally block still hides the
                // indicators.
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<List<CategoriesResponse>>(response);
                    foreach (var item in result)
                    {
                        if (item.FavEnable == 1)
                        {
                            var cat = new CategoriesListModel()
                            {
                                Id = item.Id,
                                CategoryName = item.CatName,
                                Logo = item.LogoName,
                                FvIcon = CommonHelper.Constants.FEVORITE,
                                Isflag = true,
                                CategoryCommand = CategoriesCommand,
                                CategoryDiscussionCommand = CatDiscussionCommand,
                                FavorateCommand = FavoriteCommand
                            };
                            CategoryList.Add(cat);
                        }
                        else
                        {
                            var cat = new CategoriesListModel()
                            {
                                Id = item.Id,
                                CategoryName = item.CatName,
                                Logo = item.LogoName,
                                FvIcon = CommonHelper.Constants.NONFEVORITE,
                                Isflag = false,
                                CategoryCommand = CategoriesCommand,
                                CategoryDiscussionCommand = CatDiscussionCommand,
                                FavorateCommand = FavoriteCommand
                            };
                            CategoryList.Add(cat);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IsBusy = false;
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }
        /// <summary>
        /// Loads test definitions the same way. Each result becomes a TestDefListModel wired to the
        /// shared share, discussion and test commands and is appended to TestDefs without clearing
        /// it. IsBusy is true during the load and is cleared on both success and error.
        /// </summary>
        public async Task GetDefinitions(string token, bool isHeader)
        {
            try
            {
                GC.Collect();
                
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                IsBusy = true;
                await Task.Delay(TimeSpan.FromSeconds(0.2));
                var response = await serviceApi.GetRequest(ApiURL.GetTestDefinition, isHeader, token);
                var DefnResult = JsonConvert.DeserializeObject<List<TestDefResponse>>(response);
                // A null list adds nothing, but IsBusy is still cleared below.
                if (DefnResult != null)
                {
                    foreach (var item in DefnResult)
                    {
                        var def = new TestDefListModel()
                        {
                            Id = item.Id,
                            TestName = item.TestName,
                            Logo = item.LogoName,
                            testCode = item.TestCode,
                            subCatId = item.SubCatId,                           
                            ShareTestCommand = ShareCommand,
                            TopTestDiscussionCommand = TestDiscussionCommand,
                            TestDefCommand = TestDefinationCommand
                        };
                        TestDefs.Add(def);
                    }
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {                
                IsBusy = false;
                Utility.GlobalError(ex);
            }
            finally
            {
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }

        Command shareHideCommand;
        /// <summary>
        /// Hides the share popup. A new Command is built on each read rather than cached.
        /// </summary>
        public Command ShareHideCommand
        {
            get {
                return shareHideCommand = new Command(() => {
                    IsVisibleShare = false;
                });
            }
        }

        Command spreadCommand;
        /// <summary>
        /// Shares the chosen test definition with a link built from the user id and DefId. The text
        /// is SpreadText, or the server spread text for DefId when SpreadText is blank. Facebook is
        /// tried first and the command returns after sharing, so Twitter is used only when the
        /// Facebook switch is off. If neither switch is on, nothing is shared and the popup stays
        /// open.
        /// </summary>
        public Command SpreadCommand
        {
            get {

                return spreadCommand = new Command(async() => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            string spreadtext = string.Empty;
                            // ShareCommand resets SpreadText to empty, so unless the user enters
                            // text, the server text is fetched here.
                            if (string.IsNullOrEmpty(SpreadText.Trim()))
                                spreadtext = (await GetSpreads(DefId))?.SpreadText;
                            else
                                spreadtext = SpreadText;

                            var uriResponse = new Uri(await GetFacebookShareUrl(signInfo.Id, DefId, true, signInfo.Token));

                            // The switch text is compared with SwitchOnText in lower case, so a
                            // difference in letter case still counts as on.
                            if (FacebookSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                var shareContent = new FacebookShareLinkContent(spreadtext, uriResponse, null, null, null, null);
                                await CrossFacebookClient.Current.ShareAsync(shareContent);
                                IsVisibleShare = false;
                                return;
                            }
                            if (TwitterSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                await DependencyService.Get<ITwitterShare>().ShareContentOnSocialSites(Resource.TwitterSetPackage, spreadtext, uriResponse);
                                IsVisibleShare = false;
                            }
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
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
        /// Fetches the spread for a definition id and, on SUCCESS_CODE, stores it in spreads and
        /// ConsoleSpreadText. A null response or any other code leaves both unchanged, so the
        /// method then returns the previous result, which is null before the first success. An
        /// exception is reported and returns null.
        /// </summary>
        public async Task<SpreadModel> GetSpreads(int Id)
        {
            try
            {
                var url = ApiURL.GetSpreads + Id.ToString();
                var response = await serviceApi.GetRequest(url, isHeader, signInfo.Token);
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<ShareSpreadResponse>(response);
                    if (result.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        spreads = result.Spreads;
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
        /// Copies "text link" through the platform copy service, with the loading indicators shown
        /// while the link is fetched. The text is SpreadText, or ConsoleSpreadText after GetSpreads
        /// when SpreadText is empty. A new Command is built on each read. If DependencyService
        /// finds no ICopyLinkService, the null-conditional call skips the copy.
        /// </summary>
        public Command CopyLinkCommand
        {
            get {

                return new Command(async() => {
                    if (Utility.IsNetworkAvailablity())
                    {
                        IsVisibleLoadPopup = true;
                        IsVisibleLoadRing = true;
                        var completeMessage = string.Empty;                      
                        var uriResponse = await GetFacebookShareUrl(signInfo.Id, DefId, true, signInfo.Token);
                        if (string.IsNullOrEmpty(SpreadText))
                        {
                            await GetSpreads(DefId);
                            // If GetSpreads gets no success, ConsoleSpreadText keeps its earlier
                            // value, and that value is used here.
                            completeMessage = ConsoleSpreadText + " " + uriResponse;
                        }
                        else
                        {
                            completeMessage = SpreadText + " " + uriResponse;
                        }
                        DependencyService.Get<ICopyLinkService>()?.CopyToLink(completeMessage);
                        IsVisibleLoadPopup = false;
                        IsVisibleLoadRing = false;
                    }
                    else
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });
            }
        }
        
        /// <summary>
        /// Opens the discussion page for a category, titled with the category name. Like
        /// CategoryNavigation, it clears IsProcessStart on every path because its command does not
        /// await it.
        /// </summary>
        public async void CategoryDiscussionNavigation(int id)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    var category = CategoryList.Where(o => o.Id == id).FirstOrDefault();
                    if (category != null)
                    {
                        var model = new DiscussionTitleModel()
                        {
                            CatId = category.Id,
                            Title = category.CategoryName
                        };
                        await App.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(model));
                        IsProcessStart = false;
                    }
                }
                else
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    IsProcessStart = false;
                }
            }
            catch (Exception ex)
            {
                IsProcessStart = false;
                Utility.GlobalError(ex);
            }
            finally
            {
                IsProcessStart = false;
            }
        }
        /// <summary>
        /// Works like the category version, but looks the id up in TestDefs and sets TDefId instead
        /// of CatId.
        /// </summary>
        public async void TestDiscussionNavigation(int id)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    var defination = TestDefs.Where(o => o.Id == id).FirstOrDefault();
                    if (defination != null)
                    {
                        var model = new DiscussionTitleModel()
                        {
                            TDefId = defination.Id,
                            Title = defination.TestName
                        };
                        await App.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(model));
                        IsProcessStart = false;
                    }
                }
                else
                {
                    await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    IsProcessStart = false;
                }
            }
            catch (Exception ex)
            {
                IsProcessStart = false;
                Utility.GlobalError(ex);
            }
            finally
            {
                IsProcessStart = false;
            }
        }

        Command categorisCommand;
        /// <summary>
        /// Unless a navigation is already in progress, sets IsProcessStart and starts
        /// CategoryNavigation without awaiting it. That method clears the flag when it finishes, so
        /// the flag blocks repeated taps until the page has been pushed.
        /// </summary>
        public Command CategoriesCommand
        {
            get {
                return categorisCommand ?? (categorisCommand = new Command(async(e) => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (!IsProcessStart)
                            {
                                IsProcessStart = true;
                                // A parameter that is not a CategoriesListModel leaves category null.
                                // The resulting exception is reported and clears IsProcessStart.
                                CategoriesListModel category = e as CategoriesListModel;
                                CategoryNavigation(category.Id);
                            }
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        Command catDiscussionCommand;
        public Command CatDiscussionCommand
        {
            get {
                // Uses the same guard as CategoriesCommand, but opens the category's discussion
                // page.
                return catDiscussionCommand ?? (catDiscussionCommand = new Command(async(e) => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (!IsProcessStart)
                            {
                                IsProcessStart = true;
                                CategoriesListModel category = e as CategoriesListModel;
                                CategoryDiscussionNavigation(category.Id);
                            }
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        Command favoriteCommand;
        public Command FavoriteCommand
        {
            get {

                // Toggles the favourite locally first and then posts the new state. The order
                // matters because MarkFevoriteItem reads Isflag. There is no IsProcessStart guard,
                // so each tap toggles and posts again.
                return favoriteCommand ?? (favoriteCommand = new Command(async(e) => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            CategoriesListModel category = e as CategoriesListModel;
                            FavNonFavCategory(category.Id);
                            MarkFevoriteItem(category.Id);
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.GlobalError(ex);
                    }

                }));
            }
        }

        Command shareCommand;
        public Command ShareCommand
        {
            get
            {
                // Opens the share popup for the tapped test, clears SpreadText and stores the test
                // id in DefId for SpreadCommand and CopyLinkCommand. It only changes local state,
                // so there is no network check or guard.
                return shareCommand ?? (shareCommand = new Command((e) => { 
                    IsVisibleShare = true;
                    SpreadText = string.Empty;
                    TestDefListModel testDef = e as TestDefListModel;
                    DefId = testDef.Id;
                }));
            }
        }
        Command testDiscussionCommand;
        public Command TestDiscussionCommand
        {
            get {
                // Uses the same guard as the category commands and passes the test definition id
                // to TestDiscussionNavigation.
                return testDiscussionCommand ?? (testDiscussionCommand = new Command(async(e) => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (!IsProcessStart)
                            {
                                IsProcessStart = true;
                                TestDefListModel testDef = e as TestDefListModel;
                                TestDiscussionNavigation(testDef.Id);
                            }
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        Command testDefinationCommand;
        public Command TestDefinationCommand
        {
            get {
                // Unlike the category commands, this awaits the navigation itself and clears
                // IsProcessStart right after it.
                return testDefinationCommand ?? (testDefinationCommand = new Command(async(e) => {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            if (!IsProcessStart)
                            {
                                IsProcessStart = true;
                                TestDefListModel model = e as TestDefListModel;
                                await App.Current.MainPage.Navigation.PushModalAsync(new TestView(model.Id));
                                IsProcessStart = false;
                            }
                        }
                        else
                        {
                            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                            IsProcessStart = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        IsProcessStart = false;
                        Utility.GlobalError(ex);
                    }
                }));
            }
        }

        /// <summary>
        /// Registers the device push token from Utility.FCMToken for the user. The token parameter
        /// is used only as the request authorization, and the header flag is always true here. Only
        /// a NO_RECORD_CODE reply is shown to the user; other replies and a null result are
        /// ignored.
        /// </summary>
        public async void InsertNotificationToken(string userId, string token)
        {
            try
            {
                var request = new PushNotificationTokenRequest()
                {
                    UserId = userId,
                    Token = Utility.FCMToken
                };
                var requestJson = JsonConvert.SerializeObject(request);
                var result = await serviceApi.PostRequest(requestJson, ApiURL.InsertNotificationToken, token, true);
                if (result != null)
                {
                    var deserilizeData = JsonConvert.DeserializeObject<Responses>(result);
                    if (deserilizeData.ResponseCode == Resource.NO_RECORD_CODE)
                    {
                        await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(Resource.ALERT, deserilizeData.ResponseMessage, Resource.Ok);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
    }
}
