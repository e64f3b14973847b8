using DaldaRex.ApiClasses.Request;

namespace DaldaRex.Models
{
    /// <summary>
    /// Invite Discussion SignalR Model
    /// </summary>
    public class InviteDiscussionSignalRModel
    {
        /// <summary>
        /// Gets or sets the name of the full.
        /// </summary>
        /// <value>
        /// The name of the full.
        /// </value>
        public string FullName { get; set; }
		/// <summary>
		/// Gets or sets the name of the discussion.
		/// </summary>
		/// <value>
		/// The name of the discussion.
		/// </value>
		public string DiscussionName { get; set; }
		/// <summary>
		/// Gets or sets the invite user models.
		/// </summary>
		/// <value>
		/// The invite user models.
		/// </value>
		public InviteUserModel InviteUserModels { get; set; }
	}
}
