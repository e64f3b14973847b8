namespace DaldaRex.Models
{
    /// <summary>
    /// Invite Request By View
    /// </summary>
    public class InviteRequestByView
    {
        /// <summary>
        /// Gets or sets a value indicating whether the request comes from a menu discussion.
        /// </summary>
        /// <value>
        ///   <c>true</c> if menu discussion; otherwise, <c>false</c>.
        /// </value>
        public bool IsMenuDiscussion { get; set; }

        /// <summary>
        /// Gets or sets the cat identifier.
        /// </summary>
        /// <value>
        /// The cat identifier.
        /// </value>
        public int CatId { get; set; }

        /// <summary>
        /// Gets or sets the sub cat identifier.
        /// </summary>
        /// <value>
        /// The sub cat identifier.
        /// </value>
        public int SubCatId { get; set; }

        /// <summary>
        /// Gets or sets the t definition identifier.
        /// </summary>
        /// <value>
        /// The t definition identifier.
        /// </value>
        public int TDefId { get; set; }

        /// <summary>
        /// Gets or sets the custom dicussion identifier.
        /// </summary>
        /// <value>
        /// The custom dicussion identifier.
        /// </value>
        public int CustomDicussionId { get; set; }
        /// <summary>
        /// Gets or sets the name of the discussion.
        /// </summary>
        /// <value>
        /// The name of the discussion.
        /// </value>
        public string DiscussionName { get; set; }

    }
}
