/*
 * Plain profile data for a chat participant: user id, first and last name, and profile image.
 */
namespace DaldaRex.Models
{
    public class UserChatProfileModel
    {
        public string MobUserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string ProfileImg { get; set; }
    }
}
