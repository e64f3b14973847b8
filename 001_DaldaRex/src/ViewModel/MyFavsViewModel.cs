using System;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.CommonHelper;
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
            UserPicture = Utility.IsEmpty(signInfo.ProfileImg) && !signInfo.ProfileImg.Contains("UploadProfiles")
                ? Utility.ConvertBase64toImage(signInfo.ProfileImg) : Constants.DEFAULTPROFILE;
            GetFavorites();
        }

        async void GetFavorites()
        {
            await GetFavoriteCategories(ApiURL.FavoriteCategory, true);
            await GetFavoriteSubCategories(ApiURL.FavoriteSubCategory, true);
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
