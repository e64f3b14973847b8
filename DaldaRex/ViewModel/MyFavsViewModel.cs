using System;
using System.Collections.ObjectModel;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using DaldaRex.Resources;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// The My Favs menu page: a section of favourite categories, then one of sub-categories.
    /// </summary>
    public class MyFavsViewModel : BaseMyFavsViewModel
    {
        Command cmdMenu;

        public MyFavsViewModel()
        {
            UserPicture = Utility.ProfileImage(signInfo.ProfileImg);
        }

        /// <summary>
        /// Loads both sections afresh; with no favourites at all the message shows instead.
        /// </summary>
        public async void GetFavorites()
        {
            FavoritesList = new ObservableCollection<MyFavsModel>();
            await GetFavoriteCategories(ApiURL.FavoriteCategory, true);
            await GetFavoriteSubCategories(ApiURL.FavoriteSubCategory, true);
            ErrorMsg = Resource.NO_RECORD_FOUND;
            ErrorMsgIsVisible = FavoritesList.Count == 0;
        }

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
    }
}
