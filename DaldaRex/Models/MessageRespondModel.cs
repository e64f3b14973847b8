using System;

namespace DaldaRex.Models
{
    /// <summary>
    /// message respond model public
    /// </summary>
    public class MessageRespondModel
    {
		public long Id { get; set; }
		/// <summary>
		/// Gets or sets the message identifier.
		/// </summary>
		/// <value>
		/// The message identifier.
		/// </value>
		public long MsgId { get; set; }
		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		public string UserId { get; set; }

		/// <summary>
		/// Gets or sets the name of the full.
		/// </summary>
		/// <value>
		/// The name of the full.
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
		/// Gets or sets a value indicating whether this <see cref="MessageRespondModel"/> is flag.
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
    }
}
