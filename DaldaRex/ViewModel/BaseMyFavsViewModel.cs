/*
 * Loads the signed-in user's favourite categories and sub-categories from the API, lists them for
 * a favourites page, and opens the matching page when an entry is tapped. The constructor reads
 * the stored sign-in record once. Its Id completes each request url, and its token goes with each
 * request. GetFavoriteCategories and GetFavoriteSubCategories append rows to FavoritesList and
 * keep the raw results in lists that FavsNavigation searches by id. Lazily built commands go home,
 * close the current modal or hide the popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.ApiClasses.Response;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.CommonHelper;
using DaldaRex.Resources;
using DaldaRex.Views;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Screen state for the favourites list. FavoritesList starts empty, and replacing it raises a
    /// change event.
    /// </summary>
    public class BaseMyFavsViewModel : ObservableObject
    {

        private ObservableCollection<MyFavsModel> favsLists;
        /// <summary>
        /// A public field, not a property, so assigning it raises no change event. Set by the
        /// constructor.
        /// </summary>
        public ISignInRepository signInRepository;
        /// <summary>
        /// Read once in the constructor and not refreshed in this class, so a later change to the
        /// stored sign-in is not seen by this instance.
        /// </summary>
        protected SignInUser signInfo;
        /// <summary>
        /// The token stays empty and isHeader stays false when the stored token is empty. Both are
        /// passed to every GetRequest.
        /// </summary>
        string token = string.Empty;
        bool isHeader;
        /// <summary>
        /// These lists grow with each load and are not cleared in this class, so loading twice
        /// keeps both copies. FavsNavigation's First then returns the earliest entry with the
        /// tapped id.
        /// </summary>
        List<MyFavsResponse> favCategories = new List<MyFavsResponse>();
        List<TestDefModel> favSubCategories = new List<TestDefModel>();
        Command homeCommand, backCommand, cancleCammand;

        private ImageSource userPicture;

        private bool isVisiblepopup;

        private bool isBusy;

        private string errorMsg;

        private bool errorMsgIsVisible;
        private string goTO;

        private string headerLogo;

        public BaseMyFavsViewModel()
        {
            signInRepository = new SignInRepository();
            signInfo = signInRepository.GetSignInDetail();
            // Relies on GetSignInDetail returning a record; a null here would throw before any
            // property is set.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            HeaderLogo = Constants.HEADERLOGO;
            FavoritesList = new ObservableCollection<MyFavsModel>();
        }

        public bool IsVisiblePopup
        {
            get => isVisiblepopup;
            set
            {
                isVisiblepopup = value;
                OnPropertyChanged("IsVisiblePopup");
            }
        }

        public string GOTO
        {
            get { return goTO; }
            set
            {
                goTO = value;
                OnPropertyChanged("GOTO");
            }
        }


        public ImageSource UserPicture
        {
            get { return userPicture; }
            set
            {
                userPicture = value;
                OnPropertyChanged("UserPicture");
            }
        }


        public ObservableCollection<MyFavsModel> FavoritesList
        {
            get => favsLists;
            set
            {
                favsLists = value;
                OnPropertyChanged("FavoritesList");
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public string ErrorMsg
        {
            get => errorMsg;
            set
            {
                errorMsg = value;
                OnPropertyChanged("ErrorMsg");
            }
        }

        public bool ErrorMsgIsVisible
        {
            get { return errorMsgIsVisible; }
            set
            {
                errorMsgIsVisible = value;
                OnPropertyChanged("ErrorMsgIsVisible");
            }
        }
        public string HeaderLogo
        {
            get => headerLogo;
            set
            {
                headerLogo = value;
                OnPropertyChanged("HeaderLogo");
            }
        }

        public Command HomeCommand
        {
            get
            {
                // Built on the first read and cached, so every later read returns the same
                // Command. Without a connection it only shows the alert and stays on the page.
                return homeCommand ?? (homeCommand = new Command(async () =>
                {
                    if (Utility.IsNetworkAvailablity())
                    {
                        App.HomeNavigation();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                    }
                }));
            }
        }

        public Command BackCommand
        {
            get
            {
                return backCommand ?? (backCommand = new Command(async () =>
                {
                    try
                    {
                        // The network is checked before closing the modal, so with no connection
                        // the page stays open and the alert shows instead. Any exception from the
                        // pop goes to GlobalError.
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
                }));
            }
        }

        public Command CancleCammand
        {
            // Only hides the popup; unlike the other two commands it makes no network check.
            get { return cancleCammand ?? (cancleCammand = new Command(() => IsVisiblePopup = false)); }
        }

        /// <summary>
        /// Appends the favourite categories from url (FavoriteCategory or AllFavoriteCategory),
        /// after a section row when withSection is set. No favourites leave the list as it is.
        /// </summary>
        public async Task GetFavoriteCategories(string url, bool withSection)
        {
            try
            {
                // IsBusy is true for the whole call and is reset in finally, so a failed request
                // or parse still clears it.
                IsBusy = true;
                // The user id is appended directly to url, so url must end where the id belongs.
                // For example, a url ending in "/" and an Id of 15 request ".../15".
                string response = await ServiceApi.Instance.GetRequest(url + signInfo.Id, isHeader, token);
                // A null response skips the parse and leaves FavoritesList as it was.
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<MyAllFavsResponse>(response);
                    // A missing CategoriesList throws here and lands in the catch, as does a body
                    // that does not deserialize. Rows added before the failure stay in the list.
                    if (result.ResponseCode == Resource.SUCCESS_CODE && result.CategoriesList.Count > 0)
                    {
                        // The raw results are kept so FavsNavigation can later rebuild the full
                        // category from a row's CatId.
                        favCategories.AddRange(result.CategoriesList);
                        if (withSection)
                        {
                            // The header row carries SeeAll text. FavsNavigation uses a non-null
                            // SeeAll to tell header rows from favourites.
                            FavoritesList.Add(new MyFavsModel { SectionName = Resource.CATEGORY_SECTION, SeeAll = Resource.SEEALL });
                        }
                        foreach (var item in result.CategoriesList)
                        {
                            // Every row also carries SectionName, which FavsNavigation uses to
                            // choose between the category and sub-category pages.
                            FavoritesList.Add(new MyFavsModel { CatId = item.Id, FavsName = item.CatName, FavLogo = item.LogoName, FavEnable = item.FavEnable, SectionName = Resource.CATEGORY_SECTION });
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
                IsBusy = false;
            }
        }

        /// <summary>
        /// As GetFavoriteCategories, for the sub-categories (their rows come as TestDefModel, with
        /// the name in TestName).
        /// </summary>
        public async Task GetFavoriteSubCategories(string url, bool withSection)
        {
            try
            {
                IsBusy = true;
                string response = await ServiceApi.Instance.GetRequest(url + signInfo.Id, isHeader, token);
                if (response != null)
                {
                    var result = JsonConvert.DeserializeObject<FavSubCatResponse>(response);
                    // Same checks as the category load, on SubcategoriesList. Those results go to
                    // favSubCategories and the rows are tagged with the sub-category section.
                    if (result.ResponseCode == Resource.SUCCESS_CODE && result.SubcategoriesList.Count > 0)
                    {
                        favSubCategories.AddRange(result.SubcategoriesList);
                        if (withSection)
                        {
                            FavoritesList.Add(new MyFavsModel { SectionName = Resource.SUBCATEGORY_SECTION, SeeAll = Resource.SEEALL });
                        }
                        foreach (var item in result.SubcategoriesList)
                        {
                            FavoritesList.Add(new MyFavsModel { CatId = item.Id, FavsName = item.TestName, FavLogo = item.LogoName, FavEnable = item.FavEnable, SectionName = Resource.SUBCATEGORY_SECTION });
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
                IsBusy = false;
            }
        }

        /// <summary>
        /// A section row opens its See All page; a favourite opens its category or sub-category.
        /// </summary>
        public async void FavsNavigation(MyFavsModel fav)
        {
            try
            {
                // With no connection it only shows the alert, whatever row was tapped.
                if (!Utility.IsNetworkAvailablity())
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, Resource.NO_CONNECTION, Resource.CANCEL);
                }
                else if (fav.SeeAll != null)
                {
                    // A header row opens the See All page for its section. Any section name other
                    // than the category one opens the sub-category page.
                    await Application.Current.MainPage.Navigation.PushModalAsync(fav.SectionName == Resource.CATEGORY_SECTION ? (Page)new MyFavsAllCategoryView() : new MyFavsAllSubCategoryView());
                }
                else if (fav.SectionName == Resource.CATEGORY_SECTION)
                {
                    // First throws if the id is not in favCategories, for example when
                    // FavoritesList holds rows that GetFavoriteCategories did not load. The catch
                    // sends that to GlobalError.
                    var category = favCategories.First(o => o.Id == fav.CatId);
                    await Application.Current.MainPage.Navigation.PushModalAsync(new CategoriesView(new CategoriesListModel
                    {
                        Id = category.Id,
                        CategoryName = category.CatName,
                        FvIcon = Constants.FEVORITE,
                        Logo = category.LogoName
                    }));
                }
                else
                {
                    // Any row whose SectionName is not the category section lands here and is
                    // looked up among the sub-categories.
                    var subCategory = favSubCategories.First(o => o.Id == fav.CatId);
                    await Application.Current.MainPage.Navigation.PushModalAsync(new SubCategories(new SubCategoryList
                    {
                        Id = subCategory.Id,
                        SubCatName = subCategory.TestName,
                        LogoName = subCategory.LogoName
                    }));
                }
            }
            catch (Exception ex)
            {
                // The method is async void, so a caller cannot await it or catch its errors. Every
                // failure, including a failed lookup, ends here.
                Utility.GlobalError(ex);
            }
        }
    }
}
