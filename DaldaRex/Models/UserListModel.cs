/*
 * A row in a selectable user list. No property raises change notifications, so later edits to
 * IsSelect or ProfilePic do not refresh bound views.
 */
namespace DaldaRex.Models
{
    public class UserListModel
    { 
        public string FullName { get; set; }

        public string MobUserId { get; set; }
        
        public bool IsSelect { get; set; }

        public string ProfileImg { get; set; }

        public Xamarin.Forms.ImageSource ProfilePic
        {
            get; set;
        }

        public Xamarin.Forms.Command SelectUserCommand { get; set; }

    }
}
