using DaldaRex.CommonHelper;
using DaldaRex.Controls.Behaviors;
using DaldaRex.Model;
using DaldaRex.Model.Common;
using DaldaRex.Services;
using DaldaRex.SocketConnetion;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs SelectUserView. It keeps the selectable users and their favourite subset, both read
    /// from the local user store with the SAdmin and Admin roles filtered out.
    /// </summary>
    public class SelectUserViewModel : BaseViewModel
    {
        #region Constructor
        public SelectUserViewModel()
        {
            // The loader is shown before going back and is not hidden here.
            BackCommand = new Command(async () =>
            {
                IsVisibleLoadPopup = true;
                await App.BackNavigation();
            });
            // FetchRollListUser is async void, so the constructor returns before the lists are
            // filled.
            FetchRollListUser();

        }
        #endregion
        #region Properties
        /// <summary>
        /// Holds lazy LINQ queries, so every enumeration (Count(), binding) runs the filter again.
        /// </summary>
        public IEnumerable<RollListUser> searchUserList;
        public IEnumerable<RollListUser> SearchUserList
        {
            get { return searchUserList; }
            set
            {
                if (searchUserList != value)
                {
                    searchUserList = value;
                    OnPropertyChanged(nameof(SearchUserList));
                }
            }
        }
        private string errorMsg;
        public string ErrorMsg
        {
            get { return errorMsg; }
            set
            {
                if (errorMsg != value)
                {
                    errorMsg = value;
                    OnPropertyChanged(nameof(ErrorMsg));
                }
            }
        }
        /// <summary>
        /// Bound by the second list, whose container is shown only while FavIsVisible is true.
        /// </summary>
        public IEnumerable<RollListUser> favsUserList;
        public IEnumerable<RollListUser> FavsUserList
        {
            get { return favsUserList; }
            set
            {
                if (favsUserList != value)
                {
                    favsUserList = value;
                    OnPropertyChanged(nameof(FavsUserList));
                }
            }
        }
        private bool favIsVisible;
        public bool FavIsVisible
        {
            get { return favIsVisible; }
            set
            {
                if (favIsVisible != value)
                {
                    favIsVisible = value;
                    OnPropertyChanged(nameof(FavIsVisible));
                }
            }
        }
        public ICommand NavigationViewCommand { get; set; }
        #endregion

        #region Method

        /// <summary>
        /// Get Roll Paginetd User List
        /// </summary>
        public async void FetchRollListUser()
        {
            IsVisibleLoadPopup = true;
            var lstUser = await App.UserDB.GetUsersAsync();
            // With a query stored in SelectUserBehavior, the search runs instead of the full
            // listing. SearchCommand is assigned only on this branch.
            if (!string.IsNullOrEmpty(SelectUserBehavior.SearchQuery))
            {
                SearchCommand = new Command<string>(SearchedUserList);
                SearchedUserList(SelectUserBehavior.SearchQuery);
            }
            else
            {
                // UserID is a string compared numerically with the profile id, so each one must
                // parse as Int32.
                SearchUserList = lstUser.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && Convert.ToInt32(x.UserID) != EmployeeProfile.GetEmpInfo.UserID);
                FavsUserList = lstUser.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && x.Favorite == 1 && Convert.ToInt32(x.UserID) != EmployeeProfile.GetEmpInfo.UserID);
                // This path only ever sets FavIsVisible to true, never back to false.
                if (FavsUserList.Count() != 0)
                {
                    FavIsVisible = true;
                }
            }

            // SearchedUserList is not awaited, so the loader can hide before the search has
            // finished.
            IsVisibleLoadPopup = false;
        }

        /// <summary>
        /// Flips Favorite and CheckFavorite between 0 and 1 for the user whose UserID equals
        /// userId, then rebuilds the favourites and their visibility. This only changes memory;
        /// MarkFavoriteUser persists it.
        /// </summary>
        public void FavNonFavUsers(string userId)
        {
            try
            {
                // On an empty list the toggle is skipped, FavsUserList ends up empty and the
                // section is hidden.
                if (SearchUserList.Count() != 0)
                {
                    SearchUserList = SearchUserList.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && Convert.ToInt32(x.UserID) != EmployeeProfile.GetEmpInfo.UserID).Select(x =>
                    {
                        if (x.UserID.Equals(userId))
                        {
                            x.CheckFavorite = (x.CheckFavorite == 0 ? 1 : 0);
                            x.Favorite = (x.Favorite == 0 ? 1 : 0);
                        }
                        return x;
                    });
                }
                // Built over the toggled query, so it sees the new Favorite values.
                FavsUserList = SearchUserList.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && x.Favorite == 1 && Convert.ToInt32(x.UserID) != EmployeeProfile.GetEmpInfo.UserID).Select(x =>
                {
                    return x;
                });
                if (FavsUserList.Count() != 0)
                {
                    FavIsVisible = true;
                }
                else
                {
                    FavIsVisible = false;
                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Mark User as Favorite
        /// </summary>
        /// <param name="userId"></param>
        public void MarkFavoriteUser(string userId, int CheckFavorite)
        {
            // A positive CheckFavorite is sent as Favs and anything else as unFavs. The server
            // message goes out before the local row is updated.
            try
            {
                SocketObject markRead = new SocketObject()
                {
                    UserId = Convert.ToInt32(EmployeeProfile.GetEmpInfo.UserID),
                    OnlineUsers = userId,
                    TableName = CheckFavorite > 0 ? TableNameEnum.Favs.ToString() : TableNameEnum.unFavs.ToString()
                };
                SocketMessageServices.Instance.WriteMessage(markRead);
                // .Result blocks the caller until the lookup completes. Only the first matching
                // row is changed.
                var user = App.UserDB.GetUserListAsync(userId).Result;
                if (user != null && user.Count > 0)
                {
                    user.FirstOrDefault().Favorite = CheckFavorite;
                    // The save is not awaited, so this method returns before the row is written.
                    App.UserDB.SaveUserAsync(user.FirstOrDefault());
                }
            }
            catch (Exception e)
            {
            }
        }


        /// <summary>
        /// Search Roll List User
        /// </summary>
        /// <param name="obj"></param>
        public async void SearchedUserList(string obj)
        {
            try
            {
                // Matches case-insensitively on part of the first or last name: "an" matches both
                // "Anna" and "Dan".
                if (!string.IsNullOrEmpty(obj))
                {
                    var lstUser = await App.UserDB.GetUsersAsync();
                    SearchUserList = lstUser.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && Convert.ToInt32(x.UserID) != EmployeeProfile.GetEmpInfo.UserID)
                        .Where(x => (x.FirstName.ToLower().Contains(obj.ToLower()))
                        || x.LastName.ToLower().Contains(obj.ToLower()));
                    if (SearchUserList.Count() == 0)
                    {
                        ErrorMsg = "No Result Found";
                    }
                    else
                    {
                        ErrorMsg = string.Empty;
                    }
                    // Favourites are narrowed by the same query, so both lists stay consistent.
                    FavsUserList = lstUser.Where(x => x.Roll != "SAdmin" && x.Roll != "Admin" && x.Favorite == 1)
                        .Where(x => (x.FirstName.ToLower().Contains(obj.ToLower()))
                        || x.LastName.ToLower().Contains(obj.ToLower()));
                }
                else
                {
                    // An empty query reloads the full list, but only once a list has already been
                    // loaded.
                    if (SearchUserList != null)
                    {
                        ErrorMsg = string.Empty;
                        FetchRollListUser();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Navigation Send Message Page
        /// </summary>
        /// <param name="obj"></param>
        public void NavigationView(string obj)
        {
            try
            {
                if (!string.IsNullOrEmpty(obj))
                {
                    try
                    {
                        // Blocks until the lookup completes. If no user matches, the failure is
                        // caught and traced, and no chat opens.
                        var result = UserDB.Instance.GetUserListAsync(obj).Result;
                        if (result != null)
                        {
                            var u = result.Where(x => x.UserID.Equals(obj)).FirstOrDefault();
                            App.GotoSendMessage(u.UserID, u.LastName, u.FirstName, u.Roll, u.ProfileImg, string.Empty, false, true);
                        }
                    }
                    catch (Exception e)
                    {
                        CommonMethods.TraceService(e.ToString());
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

    }
}
