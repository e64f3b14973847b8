using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// Plain properties with no change notification: the accept and decline state shown is only
	/// what was set before binding.
	/// </summary>
	public class InvitationListModel
	{
		/// <summary>
		/// Gets or sets the invite identifier.
		/// </summary>
		/// <value>
		/// The invite identifier.
		/// </value>
		public long InviteId { get; set; }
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
		/// Gets or sets the custom discussion identifier.
		/// </summary>
		/// <value>
		/// The custom discussion identifier.
		/// </value>
		public long CustomDiscussionId { get; set; }
		/// <summary>
		/// Gets or sets the invite user identifier.
		/// </summary>
		/// <value>
		/// The invite user identifier.
		/// </value>
		public string InvitationUserId { get; set; }

		/// <summary>
		/// Gets or sets the sign identifier.
		/// </summary>
		/// <value>
		/// The sign identifier.
		/// </value>
		public string SignId { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="InvitationListModel"/> is accept.
		/// </summary>
		/// <value>
		///   <c>true</c> if accept; otherwise, <c>false</c>.
		/// </value>
		public bool Accept { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="InvitationListModel"/> is decline.
		/// </summary>
		/// <value>
		///   <c>true</c> if decline; otherwise, <c>false</c>.
		/// </value>
		public bool Decline { get; set; }

		/// <summary>
		/// Gets or sets the name of the invited by.
		/// </summary>
		/// <value>
		/// The name of the invited by.
		/// </value>
		public string InvitedByName { get; set; }

		/// <summary>
		/// Gets or sets the name of the custom dicussion.
		/// </summary>
		/// <value>
		/// The name of the custom dicussion.
		/// </value>
		public string CustomDicussionName { get; set; }

		/// <summary>
		/// Gets or sets the name of the logo.
		/// </summary>
		/// <value>
		/// The name of the logo.
		/// </value>
		public string LogoName { get; set; }

		/// <summary>
		/// Gets or sets the accept command.
		/// </summary>
		/// <value>
		/// The accept command.
		/// </value>
		public Command AcceptCommand { get; set; }

		/// <summary>
		/// Gets or sets the decline command.
		/// </summary>
		/// <value>
		/// The decline command.
		/// </value>
		public Command DeclineCommand { get; set; }
	}
}
