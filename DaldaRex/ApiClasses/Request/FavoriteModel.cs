/*
 * Favourite-marking request body with string category and user ids and an int IsEnable switch.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class FavoriteModel
    {
        public string CatId { get; set; }
        public string SubCatId { get; set; }
        public string UserId { get; set; }
        public int IsEnable { get; set; }
    }
}
