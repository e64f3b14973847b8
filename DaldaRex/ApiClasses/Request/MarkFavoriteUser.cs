/*
 * Request body pairing the logged-in user with another user and an int FavEnable switch.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class MarkFavoriteUser
    {
        public string LoginUserId { get; set; }
        public string FavUserId { get; set; }

        public int FavEnable { get; set; }
    }
}
