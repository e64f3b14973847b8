using DaldaRex.ApiClasses.Request;
using System.Collections.Generic;

namespace DaldaRex.Models
{
    /// <summary>
    /// Invite Notification Model
    /// </summary>
    public class InviteNotificationModel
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
		public List<InviteUserModel> InviteUserModels { get; set; }
	}
}
