using DaldaRex.CommonHelper;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// Chat History Model
	/// </summary>
	public partial class ChatHistoryModel : ObservableObject
	{
		/// <summary>
		/// Gets or sets the msg group identifier.
		/// </summary>
		/// <value>
		/// The msg group identifier.
		/// </value>
		[JsonProperty(PropertyName = "msgGroupId")]
		public int MsgGroupId { get; set; }
		/// <summary>
		/// Gets or sets the chat text.
		/// </summary>
		/// <value>
		/// The chat text.
		/// </value>
		[JsonProperty(PropertyName = "chatText")]
		public string ChatText { get; set; }
		/// <summary>
		/// Gets or sets the sender identifier.
		/// </summary>
		/// <value>
		/// The sender identifier.
		/// </value>
		[JsonProperty(PropertyName = "senderId")]
		public string SenderId { get; set; }
		/// <summary>
		/// Gets or sets the receiver identifier.
		/// </summary>
		/// <value>
		/// The receiver identifier.
		/// </value>
		[JsonProperty(PropertyName = "receiverId")]
		public string ReceiverId { get; set; }
		/// <summary>
		/// Gets or sets the name of the full.
		/// </summary>
		/// <value>
		/// The name of the full.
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
		public ImageSource ProfileImg { get; set; }
		/// <summary>
		/// Gets or sets the chat time.
		/// </summary>
		/// <value>
		/// The chat time.
		/// </value>
		[JsonProperty(PropertyName = "chatTime")]
		public string ChatTime { get; set; }

		/// <summary>
		/// Gets or sets the user tap command.
		/// </summary>
		/// <value>
		/// The user tap command.
		/// </value>
		public Command UserTapCommand { get; set; }

		/// <summary>
		/// Favorite and the text style properties notify, so a row can be restyled in place after
		/// it is bound; the JSON-mapped fields do not.
		/// </summary>
		private string favorite;
		/// <summary>
		/// Gets or sets the favorite.
		/// </summary>
		/// <value>
		/// The favorite.
		/// </value>
		public string Favorite
		{
			get { return favorite; }
			set
			{
				favorite = value;
				// The raised name must stay in step with the property name because bindings match
				// on it.
				OnPropertyChanged("Favorite");
			}
		}
		/// <summary>
		/// Gets or sets the favorate command.
		/// </summary>
		/// <value>
		/// The favorate command.
		/// </value>
		public Command FavorateCommand { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ChatHistoryModel"/> is flag.
		/// </summary>
		/// <value>
		///   <c>true</c> if flag; otherwise, <c>false</c>.
		/// </value>
		[JsonProperty(PropertyName = "isFlag")]
		public bool IsFlag { get; set; }
		/// <summary>
		/// Set per row so unread and read chats can be drawn differently without rebuilding the
		/// list.
		/// </summary>
		private FontAttributes chatTextAttribute;
		public FontAttributes ChatTextAttribute
		{
			get
			{
				return chatTextAttribute;
			}
			set
			{
				chatTextAttribute = value;
				OnPropertyChanged("ChatTextAttribute");
			}
		}

		/// <summary>
		/// The chatTextColor field is not declared in this file, so it comes from the other part of
		/// this partial class.
		/// </summary>
		public Color ChatTextColor
		{
			get
			{
				return chatTextColor;
			}
			set
			{
				chatTextColor = value;
				OnPropertyChanged("ChatTextColor");
			}
		}

		/// <summary>
		/// Count and visibility are separate so the badge can be hidden without losing the count.
		/// </summary>
		private int chatTextCount;
		public int ChatTextCount
		{
			get
			{
				return chatTextCount;
			}
			set
			{
				chatTextCount = value;
				OnPropertyChanged("ChatTextCount");
			}
		}

		private bool chatTextCountVisible;
		public bool ChatTextCountVisible
		{
			get
			{
				return chatTextCountVisible;
			}
			set
			{
				chatTextCountVisible = value;
				OnPropertyChanged("ChatTextCountVisible");
			}
		}
	}
}
