/*
 * One blocked-user entry: the two user ids, name and picture come from JSON, while
 * UnblockUserCommand has no JSON key and is a bindable action for the row.
 */
using Xamarin.Forms;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class BlockUser
    {
        [JsonProperty(PropertyName ="signUserId")]
        public string SignUserId { get; set; }
        [JsonProperty(PropertyName = "blockedUserId")]
        public string BlockedUserId { get; set; }
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }
        [JsonProperty(PropertyName = "profileImg")]
        public ImageSource ProfileImg { get; set; }
        public Command UnblockUserCommand { get; set; }
    }
}
