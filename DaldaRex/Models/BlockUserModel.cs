using Newtonsoft.Json;

namespace DaldaRex.Models
{
    /// <summary>
    /// Block User Model
    /// </summary>
    public class BlockUserModel
    {
        /// <summary>
        /// Gets or sets the signed-in user identifier.
        /// </summary>
        /// <value>
        /// The signed-in user identifier.
        /// </value>
        [JsonProperty(PropertyName = "signUserId")]
        public string SignUserId { get; set; }
        /// <summary>
        /// Gets or sets the blocked user identifier.
        /// </summary>
        /// <value>
        /// The blocked user identifier.
        /// </value>
        [JsonProperty(PropertyName = "blockedUserId")]
        public string BlockedUserId { get; set; }
        /// <summary>
        /// Gets or sets the full name.
        /// </summary>
        /// <value>
        /// The full name.
        /// </value>
        [JsonProperty(PropertyName = "fullName")]
        public string FullName { get; set; }
        /// <summary>
        /// Gets or sets the profile image.
        /// </summary>
        /// <value>
        /// The profile image.
        /// </value>
        [JsonProperty(PropertyName = "profileImg")]
        public string ProfileImg { get; set; }
    }
}
