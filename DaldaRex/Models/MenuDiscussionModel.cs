using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// Menu Discussion Model
    /// </summary>
    public class MenuDiscussionModel
    {
        /// <summary>
        /// Gets or sets the cat identifier.
        /// </summary>
        /// <value>
        /// The cat identifier.
        /// </value>
        [JsonProperty(PropertyName = "catId")]
        public int CatId { get; set; }

        /// <summary>
        /// Gets or sets the sub cat identifier.
        /// </summary>
        /// <value>
        /// The sub cat identifier.
        /// </value>
        [JsonProperty(PropertyName = "subCatId")]
        public int SubCatId { get; set; }

        /// <summary>
        /// Gets or sets the t definition identifier.
        /// </summary>
        /// <value>
        /// The t definition identifier.
        /// </value>
        [JsonProperty(PropertyName = "tDefId")]
        public int TDefId { get; set; }

        /// <summary>
        /// Gets or sets the custom dicussion identifier.
        /// </summary>
        /// <value>
        /// The custom dicussion identifier.
        /// </value>
        [JsonProperty(PropertyName = "customDicussionId")]
        public int CustomDicussionId { get; set; }

        /// <summary>
        /// Gets or sets the name of the logo.
        /// </summary>
        /// <value>
        /// The name of the logo.
        /// </value>
        [JsonProperty(PropertyName = "logoName")]
        public string LogoName { get; set; }

        /// <summary>
        /// Gets or sets the name of the discussion.
        /// </summary>
        /// <value>
        /// The name of the discussion.
        /// </value>
        [JsonProperty(PropertyName = "discussionName")]
        public string DiscussionName { get; set; }
        /// <summary>
        /// Gets or sets the my discussion command.
        /// </summary>
        /// <value>
        /// The my discussion command.
        /// </value>
        public Command MyDiscussionCommand { get; set; }

    }
}
