/*
 * Drives the screen for one category, whose Id, name and logo come from the static
 * CategoriesView.categories. On construction it reads the stored sign-in record, loads the
 * category's subcategories and all of its test definitions from the web API, and starts the
 * SignalR hub connection or reopens it. Each loaded row is given this view model's own commands,
 * so taps on a row come back here to navigate, toggle a favourite, open a discussion or open the
 * share panel. The shared IsProcessStart flag is set by the tap commands and cleared by the
 * navigation code, so repeat taps are ignored until the current navigation finishes. Share,
 * copy-link and spread lookups all work on DefId, which ShareCommand records when the share panel
 * opens.
 */
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Request;
using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using Plugin.FacebookClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    public class CategoriesViewModel : BaseSubCatViewModel
    {
        /// <summary>
        /// Stays empty unless the stored sign-in record has a token; it is passed to both GET calls
        /// the constructor starts.
        /// </summary>
        private string token = string.Empty;
        ServiceApi serviceApi;
        /// <summary>
        /// True only when a token was found; the serviceApi calls receive it alongside the token.
        /// </summary>
        bool isHeader = false;
        /// <summary>
        /// Stored sign-in record. Its Id is the user id in subcategory URLs and favourite posts.
        /// The share, spread and favourite calls send its Token directly rather than the token
        /// field.
        /// </summary>
        SignInUser signInfo;

        ISignInRepository signInRepository;
        private ObservableCollection<TestDefResponse> testDefLists;

        public CategoriesViewModel()
        {
            serviceApi = ServiceApi.Instance;            
            IsToggled = true;
            signInRepository = new SignInRepository();
            testDefLists = new ObservableCollection<TestDefResponse>();
            TestDefinitions = new ObservableCollection<TestDefListModel>();
            IsCatListVisible = true;
            IsTestListVisible = true;
            signInfo = new SignInUser();
            HeaderLogo = Constants.HEADERLOGO;

            // The repository's record replaces the blank SignInUser created above, and its Token
            // decides the values of token and isHeader.
            signInfo = signInRepository.GetSignInDetail();
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true; 
            }

            // Neither load is awaited, so the constructor returns while they run. Each load shows
            // the loading ring and hides it again in its own finally block.
            GetSubCategoriesById(CategoriesView.categories.Id, signInfo.Id, token, isHeader);
            GetTestDefWithAllSubCatId(CategoriesView.categories.Id, token, isHeader);

            // An existing hub connection that is not in the Connected state is reopened through
            // Utility. When there is no connection object at all, the service is started from
            // scratch.
            if (Services.SignalRService.hubConnection != null)
            {
                if (Services.SignalRService.hubConnection.State != Microsoft.AspNetCore.SignalR.Client.HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
            }
            else
            {
                Services.SignalRService.Start();
            }
        }
        #region Commands Binding      
        private Command backCommand;
        /// <summary>
        /// Created on first read and cached. The modal page is closed only when the network check
        /// passes; otherwise the no-connection alert is shown and the page stays.
        /// </summary>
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
        /// <summary>
        /// Called from SubCategoriesCommand after that command sets IsProcessStart. Finds the
        /// tapped row by id and pushes a SubCategories page built from a copy of the row's data
        /// fields; the row's command properties are not copied. If no row has the id, reading
        /// filter.Id throws, and the catch block clears IsProcessStart and reports the error.
        /// </summary>
        public async void SubCategoryNavigation(int id)
        {
            try
            {
                var filter = SubCatgoriesLists.Where(o => o.Id == id).FirstOrDefault();
                SubCategoryList subCategoryList = new SubCategoryList
                {
                    Id = filter.Id,
                    CatId = filter.CatId,
                    SubCatName = filter.SubCatName,
                    SubCatCode = filter.SubCatCode,
                    LogoName = filter.LogoName,
                    FavIcon = filter.FavIcon,
                    IsFlag = filter.IsFlag
                };

                await Application.Current.MainPage.Navigation.PushModalAsync(new SubCategories(subCategoryList));
                // Cleared only after the push completes, so the tap guard stays closed while the
                // page opens.
                IsProcessStart = false;
            }
            catch (Exception ex)
            {
                IsProcessStart = false;
                Utility.GlobalError(ex);
            }
        }
        /// <summary>
        /// Toggles only the row whose Id matches. Every other row has its current state applied
        /// again, which refreshes its icon without changing its flag. Example: row A is flagged and
        /// row B is not; tapping B leaves A a favourite and makes B a favourite too. Several rows
        /// can therefore be favourites at once.
        /// </summary>
        public void FavNonFavCategory(int id)
        {
            foreach (var item in SubCatgoriesLists)
            {
                if (item.Id == id)
                {
                    if (item.IsFlag == true)
                    {
                        NonFavorite(item);
                    }
                    else
                    {
                        Favorite(item);
                    }
                }
                else
                {
                    if (item.IsFlag == true)
                    {
                        Favorite(item);
                    }
                    else
                    {
                        NonFavorite(item);
                    }
                }
            }
        }
        /// <summary>
        /// Sets the favourite icon and the flag together. FavNonFavCategory and MarkFevoriteItem
        /// rely on IsFlag matching the icon.
        /// </summary>
        public void Favorite(SubCategoryList subCategoryList)
        {
            try
            {
                subCategoryList.FavIcon = Constants.FEVORITE;
                subCategoryList.IsFlag = true;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        /// <summary>
        /// Counterpart of Favorite: clears the flag and shows the non-favourite icon.
        /// </summary>
        public void NonFavorite(SubCategoryList subCategoryList)
        {
            try
            {
                subCategoryList.FavIcon = Constants.NONFEVORITE;
                subCategoryList.IsFlag = false;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #endregion
        #region Get Methods      
        /// <summary>
        /// Loads the subcategory rows for category id as seen by userId. The URL is the base path,
        /// then the id, a slash and the user id, so id 5 and user "12" give base + "5/12". A null
        /// response leaves the list unset and shows no error. A response whose code is not the
        /// success code switches the screen from the list to the subcategory error message.
        /// </summary>
        public async Task GetSubCategoriesById(int id, string userId, string token, bool isHeader)
        {
            try
            {                
                GC.Collect();
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                await Task.Delay(TimeSpan.FromSeconds(0.5));
                string webUrl = ApiURL.GetSubCategoriesById + id.ToString() + "/" + userId;
                string response = await serviceApi.GetRequest(webUrl, isHeader, token);

                // The header name and logo come from the selected category whatever the request
                // returns.
                CatName = CategoriesView.categories.CategoryName;
                CatLogo = CategoriesView.categories.Logo;
                if (response != null)
                {
                    SubCategoryResponse subCategoryResponse = JsonConvert.DeserializeObject<SubCategoryResponse>(response);
                    if (subCategoryResponse.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        // The deserialised list replaces SubCatgoriesLists outright. The loop
                        // below then wires each row to this view model's commands.
                        SubCatgoriesLists = subCategoryResponse.SubCategories;
                        foreach (var item in SubCatgoriesLists)
                        {
                            item.SubCategoryCommand = SubCategoriesCommand;
                            item.SubCategoryDiscussionCommand = SubCatDiscussionCommand;
                            item.FavorateCommand = FavoriteCommand;
                            // A FavEnable value of 1 marks a favourite; any other value is treated
                            // as not a favourite.
                            if (item.FavEnable == 1)
                            {
                                item.FavIcon = Constants.FEVORITE;
                                item.IsFlag = true;
                            }
                            else
                            {
                                item.FavIcon = Constants.NONFEVORITE;
                                item.IsFlag = false;
                            }
                        }
                    }
                    else
                    {
                        IsCatErrorVisible = true;
                        IsCatListVisible = false;
                        CatErrorMsg = Resource.NO_SUBCATEGORY;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return;
            }
            finally
            {
                // Runs on success, on error and after the early returns, so the loading popup is
                // hidden whenever this call ends.
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }
        /// <summary>
        /// Loads every test definition under the category id, across all its subcategories. The
        /// body is a bare JSON array with no response code. Rows are appended to TestDefinitions,
        /// and nothing here clears the collection first.
        /// </summary>
        public async Task GetTestDefWithAllSubCatId(int id, string token, bool isHeader)
        {
            try
            {                
                GC.Collect();
                IsVisibleLoadPopup = true;
                IsVisibleLoadRing = true;
                await Task.Delay(TimeSpan.FromSeconds(0.5));
                string webUrl = ApiURL.GetTestdefByAllSubCatId + id.ToString();
                string response = await serviceApi.GetRequest(webUrl, isHeader, token);
                if (response != null)
                {
                    var getLists = JsonConvert.DeserializeObject<List<TestDefResponse>>(response);
                    // An empty array adds nothing and leaves the error hidden. The error text
                    // appears only when the response itself is null.
                    if (getLists.Count > 0)
                    {
                        foreach (var item in getLists)
                        {
                            // Each row carries the share, discussion and open-test commands, so
                            // its buttons call back into this view model.
                            TestDefListModel test = new TestDefListModel()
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
                            TestDefinitions.Add(test);
                        }
                    }
                }
                else
                {
                    IsTestErrorVisible = true;
                    IsTestListVisible = false;
                    TestErrorMsg = Resource.NO_TESTDEFINITION;
                }
                return;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return;
            }
            finally
            {
                IsVisibleLoadPopup = false;
                IsVisibleLoadRing = false;
            }
        }
        /// <summary>
        /// Sends the row's current favourite state to the server. FavoriteCommand calls
        /// FavNonFavCategory first, so IsFlag already holds the toggled value here and becomes
        /// IsEnable 1 or 0. PostRequest takes the token before isHeader, which is the reverse of
        /// GetRequest's argument order. On a failure code, the server's message is shown in an
        /// alert, and the local icon and flag keep the toggled state.
        /// </summary>
        public async void MarkFevoriteItem(int id)
        {            
            try
            {
                var filter = SubCatgoriesLists.Where(o => o.Id == id).FirstOrDefault();

                // An id with no matching row sends nothing.
                if (filter != null)
                {
                    FavoriteModel favoriteModel = new FavoriteModel();
                    favoriteModel.CatId = filter.CatId.ToString();
                    favoriteModel.SubCatId = filter.Id.ToString();
                    favoriteModel.UserId = signInfo.Id;

                    if (filter.IsFlag == true)
                    {
                        favoriteModel.IsEnable = 1;
                    }
                    else
                    {
                        favoriteModel.IsEnable = 0;
                    }

                    string postValues = JsonConvert.SerializeObject(favoriteModel);

                    string webUrl = ApiURL.MarkFavorite;
                    string favResponse = await serviceApi.PostRequest(postValues, webUrl, signInfo.Token, isHeader);

                    var SubCatResponse = JsonConvert.DeserializeObject<Responses>(favResponse);

                    if (SubCatResponse.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        // Success needs no further action; the message is read and then discarded.
                        _ = SubCatResponse.ResponseMessage;
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, SubCatResponse.ResponseMessage, Resource.Ok);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        #endregion
        #region Share Option Command Event
        private Command shareHideCommand;
        /// <summary>
        /// Unlike the cached commands, this getter builds a new Command on every read. The command
        /// only hides the share panel.
        /// </summary>
        public Command ShareHideCommand
        {
            get
            {
                return shareHideCommand = new Command(() =>
                {
                    IsVisibleShare = false;
                });
            }
        }
        private Command spreadCommand;
        /// <summary>
        /// Also rebuilt on every read. Uses the typed SpreadText when it holds non-blank text.
        /// Otherwise it fetches the stored spread for DefId, which leaves the text null if the
        /// fetch fails.
        /// </summary>
        public Command SpreadCommand
        {
            get
            {
                return spreadCommand = new Command(async () =>
                {
                    try
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            string spreadtext = string.Empty;
                            if (string.IsNullOrEmpty(SpreadText.Trim()))
                            {
                                var spreads = await GetSpreads(DefId);
                                spreadtext = spreads?.SpreadText;
                            }
                            else
                            {
                                spreadtext = SpreadText;
                            }

                            // The share link is built for the signed-in user and DefId before
                            // either platform is tried. Facebook is checked first, and both switch
                            // values are compared case-insensitively. When both switches are on,
                            // only Facebook is used. When neither is on, nothing is shared and the
                            // panel stays open.
                            Uri uri = new Uri(await GetFacebookShareUrl(signInfo.Id, DefId, true, signInfo.Token));

                            //share open for facebook
                            if (FacebookSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                FacebookShareLinkContent content = new FacebookShareLinkContent(spreadtext, uri);

                                await CrossFacebookClient.Current.ShareAsync(content);

                                IsVisibleShare = false;
                            }
                            //share open for twitter
                            else if (TwitterSwitch.ToLower() == Resource.SwitchOnText.ToLower())
                            {
                                // Twitter sharing goes through the platform's ITwitterShare
                                // implementation, using the package name from resources.
                                await DependencyService.Get<ITwitterShare>().ShareContentOnSocialSites(Resource.TwitterSetPackage, spreadtext, uri);
                                IsVisibleShare = false;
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
        /// Fetches the stored spread text for a test definition. On success it also copies the text
        /// into ConsoleSpreadText, which CopyLinkCommand reads after awaiting this method.
        /// </summary>
        public async Task<SpreadModel> GetSpreads(int defId)
        {
            SpreadModel spreads = null;
            try
            {
                string webUrl = ApiURL.GetSpreads + defId.ToString();
                string response = await serviceApi.GetRequest(webUrl, isHeader, signInfo.Token);
                if (response != null)
                {
                    var responseSpreads = JsonConvert.DeserializeObject<ShareSpreadResponse>(response);
                    if (responseSpreads.ResponseCode == Resource.SUCCESS_CODE)
                    {
                        spreads = responseSpreads.Spreads;
                        ConsoleSpreadText = spreads.SpreadText;
                    }
                }
                // Returns null when the response is null or the code is not success. Callers then
                // share with no spread text.
                return spreads;
            }
            catch (Exception ex)
            {
                // An error is reported and turned into a null result, the same as a failed
                // response.
                Utility.GlobalError(ex);
                return null;
            }
        }
        #endregion 
        #region Subcat Discussion   
        /// <summary>
        /// Pushes the discussion page for a subcategory, keyed by SubCatId and titled with the
        /// subcategory name. The finally block clears IsProcessStart on every path, including the
        /// case where no row has the id and nothing is pushed.
        /// </summary>
        public async void SubDiscussionNavigation(int id)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    var filter = SubCatgoriesLists.Where(o => o.Id == id).FirstOrDefault();
                    if (filter != null)
                    {
                        DiscussionTitleModel discussionTitle = new DiscussionTitleModel()
                        {
                            SubCatId = filter.Id,
                            Title = filter.SubCatName
                        };

                        await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(discussionTitle));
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
            finally
            {
                IsProcessStart = false;
            }
        }
        #endregion
        #region TestDef Discussion        
        /// <summary>
        /// Same flow as SubDiscussionNavigation, except that the id is looked up in TestDefinitions
        /// and the discussion is keyed by TDefId, with the test name as its title.
        /// </summary>
        public async void TopTestDiscussionNavigation(int id)
        {
            try
            {
                if (Utility.IsNetworkAvailablity())
                {
                    var filter = TestDefinitions.Where(o => o.Id == id).FirstOrDefault();

                    if (filter != null)
                    {
                        DiscussionTitleModel discussionTitle = new DiscussionTitleModel()
                        {
                            TDefId = filter.Id,
                            Title = filter.TestName
                        };

                        await Application.Current.MainPage.Navigation.PushModalAsync(new MyDiscussionView(discussionTitle));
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
            finally
            {
                IsProcessStart = false;
            }
        }
        #endregion
        #region Test Command Binding    
        private Command subCategorisCommand;
        /// <summary>
        /// Cached on first read and bound to each subcategory row. The IsProcessStart check drops
        /// repeat taps while a navigation is in progress. SubCategoryNavigation is async void and
        /// is not awaited, so that method, not this handler, clears the flag.
        /// </summary>
        public Command SubCategoriesCommand
        {
            get
            {
                if (subCategorisCommand == null)
                {
                    subCategorisCommand = new Command((e) =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    // The parameter is expected to be the tapped SubCategoryList.
                                    // Any other type gives null, and reading Id then throws into
                                    // the catch below.
                                    var ev = e as SubCategoryList;
                                    SubCategoryNavigation(ev.Id);
                                }
                            }
                            else
                            {
                                // The alert is not awaited because this handler is synchronous.
                                Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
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
                return subCategorisCommand;
            }
        }

        private Command subCatDiscussionCommand;
        /// <summary>
        /// Same guard pattern as SubCategoriesCommand. It hands off to SubDiscussionNavigation,
        /// which clears the flag in its finally block.
        /// </summary>
        public Command SubCatDiscussionCommand
        {
            get
            {
                if (subCatDiscussionCommand == null)
                {
                    subCatDiscussionCommand = new Command((e) =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    var ev = e as SubCategoryList;
                                    SubDiscussionNavigation(ev.Id);
                                }
                            }
                            else
                            {
                                Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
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
                return subCatDiscussionCommand;
            }
        }

        private Command favoriteCommand;
        /// <summary>
        /// Has no IsProcessStart guard, so each tap toggles the row again. The local toggle runs
        /// before the server call so that MarkFevoriteItem posts the new state. MarkFevoriteItem is
        /// not awaited.
        /// </summary>
        public Command FavoriteCommand
        {
            get
            {
                if (favoriteCommand == null)
                {
                    favoriteCommand = new Command((e) =>
                    {
                        if (Utility.IsNetworkAvailablity())
                        {
                            var ev = e as SubCategoryList;
                            FavNonFavCategory(ev.Id);
                            MarkFevoriteItem(ev.Id);
                        }
                        else
                        {
                            Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                        }
                    });
                }
                return favoriteCommand;
            }
        }

        private Command shareCommand;
        /// <summary>
        /// Opens the share panel for the tapped test. Clearing SpreadText makes SpreadCommand and
        /// CopyLinkCommand fetch the stored spread unless new text is typed. DefId selects the test
        /// for all later share calls.
        /// </summary>
        public Command ShareCommand
        {
            get
            {
                if (shareCommand == null)
                {
                    shareCommand = new Command((e) =>
                    {
                        IsVisibleShare = true;
                        SpreadText = string.Empty;
                        var ev = e as TestDefListModel;
                        DefId = ev.Id;
                    });
                }
                return shareCommand;
            }
        }

        private Command testDiscussionCommand;
        /// <summary>
        /// Same guard pattern, passing the tapped test's id to TopTestDiscussionNavigation.
        /// </summary>
        public Command TestDiscussionCommand
        {
            get
            {
                if (testDiscussionCommand == null)
                {
                    testDiscussionCommand = new Command((e) =>
                    {
                        try
                        {
                            if (Utility.IsNetworkAvailablity())
                            {
                                if (!IsProcessStart)
                                {
                                    IsProcessStart = true;
                                    var ev = e as TestDefListModel;
                                    TopTestDiscussionNavigation(ev.Id);
                                }
                            }
                            else
                            {
                                Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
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
                return testDiscussionCommand;
            }
        }
        private Command testDefinationCommand;
        /// <summary>
        /// Unlike the other tap commands, this one awaits the push itself and clears IsProcessStart
        /// once it completes, so the guard covers the whole navigation.
        /// </summary>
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
                return testDefinationCommand;
            }
        }
        #endregion
        #region Copy Link Command
        /// <summary>
        /// Returns a new Command on every read. The share text is the spread text, a space and the
        /// share link, so "Try this" and link L give "Try this L". The text is copied through the
        /// ICopyLinkService implementation, and the copy is skipped if none is registered.
        /// </summary>
        public Command CopyLinkCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        IsVisibleLoadPopup = true;
                        IsVisibleLoadRing = true;
                        string shareText = string.Empty;
                        string uriResponse = await GetFacebookShareUrl(signInfo.Id, DefId, true, signInfo.Token);
                        // Here an empty SpreadText triggers the fetch, but whitespace does not,
                        // unlike SpreadCommand, which trims before checking.
                        if (string.IsNullOrEmpty(SpreadText))
                        {
                            // The returned model is ignored, and the text is read from
                            // ConsoleSpreadText instead. GetSpreads sets that field only on
                            // success, so a failed fetch leaves the value it held before.
                            await GetSpreads(DefId);
                            shareText = ConsoleSpreadText + " " + uriResponse;
                        }
                        else
                        {
                            shareText = SpreadText + " " + uriResponse;
                        }

                        DependencyService.Get<ICopyLinkService>()?.CopyToLink(shareText);

                        IsVisibleLoadPopup = false;
                        IsVisibleLoadRing = false;
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                });
            }
        }
        #endregion

        #region Home command
        private Command homeCommand;
        /// <summary>
        /// Cached on first read. Replaces the application's root page with MenuMaster instead of
        /// popping modals, so the current modal pages are discarded along with the old root.
        /// </summary>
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
        #endregion   
    }
}
