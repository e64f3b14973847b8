/*
 * Lists users found by a search and the signed-in user's favourite users, both read from the
 * server, and lets the user mark favourites or open a chat. The constructor wires the search,
 * favourite and tap commands and starts the first load through FetchRollListUser. Every list is
 * built by GetUsers, which hands each row the view model's own FavoriteCommand and UserTapCommand,
 * so a tap on a row comes back here. Toggling a favourite first flips the rows in memory with
 * FavNonFavUsers, then MarkFavoriteUser posts the new state and, on success, reloads the
 * favourites. The lastSearch field lets a later search override results that arrive late from an
 * earlier one.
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
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs SelectUserView. It keeps the users found by the search and the signed-in user's
    /// favourite users, both read from the server.
    /// </summary>
    public class SelectUserViewModel : BaseMessagesViewModel
    {
        /// <summary>
        /// Read when the instance is created, before the constructor body runs; Id and Token feed
        /// every URL and request below.
        /// </summary>
        SignInUser signInfo = new SignInRepository().GetSignInDetail();
        /// <summary>
        /// Sent with each request to choose whether the token goes in a header; true only when a
        /// token was stored.
        /// </summary>
        bool isHeader;
        string token = string.Empty;
        string lastSearch;
        #region Constructor
        public SelectUserViewModel()
        {
            HeaderLogo = Constants.HEADERLOGO;
            // With no stored token, token stays empty and isHeader stays false.
            if (!string.IsNullOrEmpty(signInfo.Token))
            {
                token = signInfo.Token;
                isHeader = true;
            }
            BackCommand = new Command(async () =>
            {
                IsVisibleLoadPopup = true;
                await App.BackNavigation();
            });
            SearchCommand = new Command<string>(SearchedUserList);
            // FavNonFavUsers runs first, so the rows flip on screen before the server call, and
            // its return value becomes FavEnable.
            FavoriteCommand = new Command<SearchUserModel>(user => MarkFavoriteUser(user.MobUserId, FavNonFavUsers(user.MobUserId)));
            UserTapCommand = new Command<SearchUserModel>(user => NavigationView(user.MobUserId));
            FetchRollListUser();

        }
        #endregion

        #region Method

        /// <summary>
        /// Get the users of a search or the favourite users as rows
        /// </summary>
        async Task<ObservableCollection<SearchUserModel>> GetUsers(string url)
        {
            var users = new ObservableCollection<SearchUserModel>();
            // Both GetRequest and PostRequest take the token and isHeader, but in a different
            // order.
            var result = JsonConvert.DeserializeObject<SearchUserResponse>(await ServiceApi.Instance.GetRequest(url, isHeader, token));
            // Any other response code yields an empty collection rather than an error.
            if (result.ResponseCode == Resource.SUCCESS_CODE)
            {
                foreach (var x in result.UsersModel)
                {
                    // FavEnable of 1 shows the favourite image and any other value the
                    // non-favourite one.
                    users.Add(new SearchUserModel { MobUserId = x.MobUserId, FirstName = x.FirstName, LastName = x.LastName, ProfileImg = Utility.ProfileImage(x.ProfileImg), Favorite = x.FavEnable == 1 ? Constants.FEVORITE : Constants.NONFEVORITE, FavoriteCommand = (Command)FavoriteCommand, UserTapCommand = (Command)UserTapCommand });
                }
            }
            return users;
        }

        /// <summary>
        /// Get the user list and the favourite users
        /// </summary>
        public async void FetchRollListUser()
        {
            try
            {
                IsVisibleLoadPopup = true;
                // The search URL ends with the user id and a slash and no term, which is the
                // unfiltered list.
                SearchUserList = await GetUsers(ApiURL.SearchUser + signInfo.Id + "/");
                FavsUserList = await GetUsers(ApiURL.GetFavUsers + signInfo.Id);
                FavIsVisible = FavsUserList.Count != 0;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            // Runs after the catch as well, so the load popup hides even when a request fails.
            IsVisibleLoadPopup = false;
        }

        /// <summary>
        /// Flips Favorite for the rows of userId and returns the new FavEnable (1 or 0). This only
        /// changes memory; MarkFavoriteUser persists it.
        /// </summary>
        public int FavNonFavUsers(string userId)
        {
            var favEnable = 0;
            // A user can be in both lists, so every matching row is flipped to keep them in step.
            foreach (var x in SearchUserList.Concat(FavsUserList).Where(x => x.MobUserId == userId))
            {
                x.Favorite = x.Favorite == Constants.FEVORITE ? Constants.NONFEVORITE : Constants.FEVORITE;
                // Each match yields the same new state; if nothing matches, 0 is returned.
                favEnable = x.Favorite == Constants.FEVORITE ? 1 : 0;
            }
            return favEnable;
        }


        /// <summary>
        /// Mark User as Favorite, then reload the favourite users
        /// </summary>
        /// <param name="userId"></param>
        public async void MarkFavoriteUser(string userId, int CheckFavorite)
        {
            try
            {
                var request = JsonConvert.SerializeObject(new MarkFavoriteUser { LoginUserId = signInfo.Id, FavUserId = userId, FavEnable = CheckFavorite });
                var response = JsonConvert.DeserializeObject<Responses>(await ServiceApi.Instance.PostRequest(request, ApiURL.MarkFavUsers, token, isHeader));
                if (response.ResponseCode == Resource.SUCCESS_CODE)
                {
                    // The favourites are reloaded from the server, replacing the rows flipped in
                    // memory.
                    FavsUserList = await GetUsers(ApiURL.GetFavUsers + signInfo.Id);
                    FavIsVisible = FavsUserList.Count != 0;
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert(Resource.ALERT, response.ResponseMessage, Resource.CANCEL);
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }


        /// <summary>
        /// Search User List
        /// </summary>
        /// <param name="obj"></param>
        public async void SearchedUserList(string obj)
        {
            try
            {
                // Recorded before the awaits, so each newer call updates it while older calls are
                // still waiting.
                lastSearch = obj;
                if (!string.IsNullOrEmpty(obj))
                {
                    // The term is escaped so spaces or slashes stay within one URL segment.
                    var users = await GetUsers(ApiURL.SearchUser + signInfo.Id + "/" + Uri.EscapeDataString(obj));
                    var favs = await GetUsers(ApiURL.GetFavUsers + signInfo.Id);
                    // A later keystroke's search wins over this one.
                    if (obj != lastSearch)
                        return;
                    SearchUserList = users;
                    ErrorMsg = Resource.NO_USER;
                    IsVisible = SearchUserList.Count == 0;
                    // Favourites are filtered here rather than by the server: a case-insensitive
                    // match on first or last name, so "an" keeps both "Ann" and "Dan".
                    FavsUserList = new ObservableCollection<SearchUserModel>(favs.Where(x => x.FirstName.ToLower().Contains(obj.ToLower())
                        || x.LastName.ToLower().Contains(obj.ToLower())));
                    FavIsVisible = FavsUserList.Count != 0;
                }
                else
                {
                    // SearchUserList is null until the first load completes, and then clearing the
                    // term does nothing.
                    if (SearchUserList != null)
                    {
                        IsVisible = false;
                        // Not awaited; FetchRollListUser handles its own errors and the popup.
                        FetchRollListUser();
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        /// <summary>
        /// Navigation Chat Page
        /// </summary>
        /// <param name="obj"></param>
        public async void NavigationView(string obj)
        {
            try
            {
                if (!string.IsNullOrEmpty(obj))
                {
                    // First throws when no row has the id, and the catch passes that to
                    // GlobalError.
                    var u = SearchUserList.Concat(FavsUserList).First(x => x.MobUserId == obj);
                    await Application.Current.MainPage.Navigation.PushModalAsync(new ChatView(u));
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
