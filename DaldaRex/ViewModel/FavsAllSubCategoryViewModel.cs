using DaldaRex.ApiClasses.Concreate;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Every favourite sub-category of the signed-in user (My Favs, See All).
    /// </summary>
    public partial class FavsAllSubCategoryViewModel : BaseMyFavsViewModel
    {
        public FavsAllSubCategoryViewModel()
        {
            GetFavoriteSubCategories(ApiURL.AllFavoriteSubCategory, false);
        }
    }
}
