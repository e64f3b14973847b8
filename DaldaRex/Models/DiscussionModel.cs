using DaldaRex.ApiClasses.Request;
using DaldaRex.CommonHelper;
using System;
using System.Collections.Generic;

namespace DaldaRex.Models
{
    /// <summary>
    /// discussion model
    /// </summary>
    public class DiscussionModel
	{
		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public long Id { get; set; }
		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		public string UserId { get; set; }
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
		/// Gets or sets the full name.
		/// </summary>
		/// <value>
		/// The full name.
		/// </value>
		public string FullName { get; set; }

		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>
		/// The message.
		/// </value>
		public string Message { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="DiscussionModel"/> is flag.
		/// </summary>
		/// <value>
		///   <c>true</c> if flag; otherwise, <c>false</c>.
		/// </value>
		public bool Flag { get; set; }

		/// <summary>
		/// Gets or sets the mark user identifier.
		/// </summary>
		/// <value>
		/// The mark user identifier.
		/// </value>
		public string MarkUserId { get; set; }

		/// <summary>
		/// Gets or sets the created date.
		/// </summary>
		/// <value>
		/// The created date.
		/// </value>
		public DateTime CreatedDate { get; set; }
		/// <summary>
		/// Gets or sets the discussion responde models.
		/// </summary>
		/// <value>
		/// The discussion responde models.
		/// </value>
		public List<MessageRespondModel> discussionRespondModels { get; set; }
	}

	/// <summary>
	/// Discussion Title Model
	/// </summary>
	public class DiscussionTitleModel
    {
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
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }
    }

    /// <summary>
    /// Favourite Message Model
    /// </summary>
    public class FavMsgGroupModel
	{
		/// <summary>
		/// Gets or sets the msg identifier.
		/// </summary>
		/// <value>
		/// The msg identifier.
		/// </value>
		public int MsgId { get; set; }
		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		public string UserId { get; set; }
		/// <summary>
		/// Gets or sets the fav enable.
		/// </summary>
		/// <value>
		/// The fav enable.
		/// </value>
		public int FavEnable { get; set; }
	}
}
