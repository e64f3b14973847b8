using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// message respond public.
	/// </summary>
	/// <seealso cref="DaldaRex.CommonHelper.ObservableObject" />
	public class MessageRespond : ObservableObject
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		private long id;
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		private long msgId;
		/// <summary>
		/// The text
		/// </summary>
		private string text;
		/// <summary>
		/// The user
		/// </summary>
		private string user;
		/// <summary>
		/// The name
		/// </summary>
		private string name;
		/// <summary>
		/// The time
		/// </summary>
		private string time;

		/// <summary>
		/// Uses System.Drawing.Color, unlike the Xamarin.Forms Color in MessageModel, so values are
		/// not interchangeable without converting.
		/// </summary>
		private System.Drawing.Color namecolor;

		/// <summary>
		/// This field is public, so writing it directly skips the change notification that
		/// RespondBackgroundColor raises.
		/// </summary>
		public System.Drawing.Color respondbackgroundcolor;
		/// <summary>
		/// The response flag
		/// </summary>
		private string responseFlag;
		/// <summary>
		/// The mark user identifier
		/// </summary>
		private string markUserId;
		/// <summary>
		/// The response flag command
		/// </summary>
		private Xamarin.Forms.Command responseFlagCommand;
		/// <summary>
		/// The ellipsis respond command
		/// </summary>
		private Xamarin.Forms.Command ellipsisRespondCommand;
		/// <summary>
		/// The ellipsis hide respond command
		/// </summary>
		private Xamarin.Forms.Command ellipsisHideRespondCommand;
		/// <summary>
		/// The is visible ellipsis
		/// </summary>
		private bool isVisibleEllipsis;
		/// <summary>
		/// The block respond command
		/// </summary>
		private Xamarin.Forms.Command blockRespondCommand;
		/// <summary>
		/// The is block respond
		/// </summary>
		private bool isBlockRespond;
		/// <summary>
		/// The block respond image
		/// </summary>
		private string blockRespondImage;

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public long Id
		{
			// Id is this response's own key and MsgId the message it answers; the names are close,
			// so keep the two apart.
			get { return id; }
			set
			{
				id = value;
				OnPropertyChanged("Id");
			}
		}

		/// <summary>
		/// Gets or sets the message identifier.
		/// </summary>
		/// <value>
		/// The message identifier.
		/// </value>
		public long MsgId
		{
			get { return msgId; }
			set
			{
				msgId = value;
				OnPropertyChanged("MsgId");
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>
		/// The text.
		/// </value>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				OnPropertyChanged("Text");
			}
		}

		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		/// <value>
		/// The user.
		/// </value>
		public string User
		{
			get { return user; }
			set
			{
				user = value;
				OnPropertyChanged("User");
			}
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				OnPropertyChanged("Name");
			}
		}

		/// <summary>
		/// Gets or sets the time.
		/// </summary>
		/// <value>
		/// The time.
		/// </value>
		public string Time
		{
			get { return time; }
			set
			{
				time = value;
				OnPropertyChanged("Time");
			}
		}
		/// <summary>
		/// Gets or sets the color of the name.
		/// </summary>
		/// <value>
		/// The color of the name.
		/// </value>
		public System.Drawing.Color NameColor
		{
			get
			{
				// Returns a System.Drawing.Color; a binding that expects a Xamarin.Forms Color
				// must convert it.
				return namecolor;
			}
			set
			{
				namecolor = value;
				OnPropertyChanged("NameColor");
			}
		}
		/// <summary>
		/// Gets or sets the color of the respond background.
		/// </summary>
		/// <value>
		/// The color of the respond background.
		/// </value>
		public System.Drawing.Color RespondBackgroundColor
		{
			get
			{
				return respondbackgroundcolor;
			}
			set
			{
				// The raised name has to stay equal to the property name for bindings to refresh.
				respondbackgroundcolor = value;
				OnPropertyChanged("RespondBackgroundColor");
			}
		}

		/// <summary>
		/// Gets or sets the response flag.
		/// </summary>
		/// <value>
		/// The response flag.
		/// </value>
		public string ResponseFlag
		{
			// ResponseFlag is a string flag whose values are set by whoever builds the response.
			get { return responseFlag; }
			set
			{
				responseFlag = value;
				OnPropertyChanged("ResponseFlag");
			}
		}

		/// <summary>
		/// Gets or sets the mark user identifier.
		/// </summary>
		/// <value>
		/// The mark user identifier.
		/// </value>
		public string MarkUserId
		{
			get { return markUserId; }
			set
			{
				markUserId = value;
				OnPropertyChanged("MarkUserId");
			}
		}

		/// <summary>
		/// Gets or sets the response flag command.
		/// </summary>
		/// <value>
		/// The response flag command.
		/// </value>
		public Command ResponseFlagCommand
		{
			get { return responseFlagCommand; }
			set
			{
				responseFlagCommand = value;
				OnPropertyChanged("ResponseFlagCommand");
			}
		}
		/// <summary>
		/// Gets or sets the ellipsis respond command.
		/// </summary>
		/// <value>
		/// The ellipsis respond command.
		/// </value>
		public Command EllipsisRespondCommand
		{
			get { return ellipsisRespondCommand; }
			set
			{
				ellipsisRespondCommand = value;
				OnPropertyChanged("EllipsisRespondCommand");
			}
		}
		/// <summary>
		/// Gets or sets the ellipsis hide respond command.
		/// </summary>
		/// <value>
		/// The ellipsis hide respond command.
		/// </value>
		public Command EllipsisHideRespondCommand
		{
			get { return ellipsisHideRespondCommand; }
			set
			{
				ellipsisHideRespondCommand = value;
				OnPropertyChanged("EllipsisHideRespondCommand");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="MessageRespond"/> is visible ellipsis.
		/// </summary>
		/// <value>
		///   <c>true</c> if visible ellipsis; otherwise, <c>false</c>.
		/// </value>
		public bool IsVisibleEllipsis
		{
			// Each response has its own ellipsis state, separate from the parent message's.
			get { return isVisibleEllipsis; }
			set
			{
				isVisibleEllipsis = value;
				OnPropertyChanged("IsVisibleEllipsis");
			}
		}

		/// <summary>
		/// Gets or sets the block respond command.
		/// </summary>
		/// <value>
		/// The block respond command.
		/// </value>
		public Command BlockRespondCommand
		{
			get { return blockRespondCommand; }
			set
			{
				blockRespondCommand = value;
				OnPropertyChanged("BlockRespondCommand");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="MessageRespond"/> is block respond.
		/// </summary>
		/// <value>
		///   <c>true</c> if block respond; otherwise, <c>false</c>.
		/// </value>
		public bool IsBlockRespond
		{
			// IsBlockRespond and BlockRespondImage are not linked, so set both to keep the icon in
			// step.
			get { return isBlockRespond; }
			set
			{
				isBlockRespond = value;
				OnPropertyChanged("IsBlockRespond");
			}
		}
		/// <summary>
		/// Gets or sets the block respond image.
		/// </summary>
		/// <value>
		/// The block respond image.
		/// </value>
		public string BlockRespondImage
		{
			// The value is an image name string and is not checked here.
			get { return blockRespondImage; }
			set
			{
				blockRespondImage = value;
				OnPropertyChanged("BlockRespondImage");
			}
		}
	}
}
