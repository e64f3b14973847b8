using DaldaRex.ApiClasses.Concreate;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Every favourite category of the signed-in user (My Favs, See All).
    /// </summary>
    public partial class FavsAllCategoryViewModel : BaseMyFavsViewModel
    {
        public FavsAllCategoryViewModel()
        {
            GetFavoriteCategories(ApiURL.AllFavoriteCategory, false);
        }
    }
}
