using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// discussion MessageModel
	/// </summary>
	public partial class MessageModel : ObservableObject
	{

		/// <summary>
		/// Gets or sets the chat identifier.
		/// </summary>
		/// <value>
		/// The chat identifier.
		/// </value>
		private long chatId;
		/// <summary>
		/// Gets or sets the msg identifier.
		/// </summary>
		/// <value>
		/// The msg identifier.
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
		/// The respondcommand
		/// </summary>
		private Xamarin.Forms.Command respondcommand;
		/// <summary>
		/// The messageresponds
		/// </summary>
		private List<MessageRespond> messageresponds;
		/// <summary>
		/// The respondstack
		/// </summary>
		private StackLayout respondstack;
		/// <summary>
		/// The is collapse
		/// </summary>
		private bool isCollapse;
		/// <summary>
		/// The is expand
		/// </summary>
		private bool isExpand;
		/// <summary>
		/// The is respond message show hide
		/// </summary>
		private bool isRespondMessageShowHide;
		/// <summary>
		/// Gets or sets the collapse command.
		/// </summary>
		/// <value>
		/// The collapse command.
		/// </value>
		private Xamarin.Forms.Command collapseCommand;
		/// <summary>
		/// Gets or sets the expand command.
		/// </summary>
		/// <value>
		/// The expand command.
		/// </value>
		private Xamarin.Forms.Command expandCommand;

		/// <summary>
		/// Gets or sets the ellipsis command.
		/// </summary>
		/// <value>
		/// The ellipsis command.
		/// </value>
		private Xamarin.Forms.Command ellipsisCommand;
		/// <summary>
		/// Gets or sets the ellipsis hide command.
		/// </summary>
		/// <value>
		/// The ellipsis hide command.
		/// </value>
		private Xamarin.Forms.Command ellipsisHideCommand;
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is visible ellipsis.
		/// </summary>
		/// <value>
		///   <c>true</c> if visible ellipsis; otherwise, <c>false</c>.
		/// </value>
		private bool isVisibleEllipsis;
		/// <summary>
		/// Gets or sets the block command.
		/// </summary>
		/// <value>
		/// The block command.
		/// </value>
		private Xamarin.Forms.Command blockCommand;

		/// <summary>
		/// The flag chat report
		/// </summary>
		private bool flagChatReport;
		/// <summary>
		/// The chat flag image
		/// </summary>
		private string chatFlagImage;
		/// <summary>
		/// Gets or sets the flag chat command.
		/// </summary>
		/// <value>
		/// The flag chat command.
		/// </value>
		private Xamarin.Forms.Command flagChatCommand;

		/// <summary>
		/// Gets or sets the block message command.
		/// </summary>
		/// <value>
		/// The block message command.
		/// </value>
		private Xamarin.Forms.Command blockMessageCommand;
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is block message.
		/// </summary>
		/// <value>
		///   <c>true</c> if block message; otherwise, <c>false</c>.
		/// </value>
		private bool isBlockMessage;
		/// <summary>
		/// Gets or sets the block message image.
		/// </summary>
		/// <value>
		/// The block message image.
		/// </value>
		private string blockMessageImage;
		/// <summary>
		/// Gets or sets the read un read image.
		/// </summary>
		/// <value>
		/// The read un read image.
		/// </value>
		private string readUnReadImage;

		/// <summary>
		/// Gets or sets the chat identifier.
		/// </summary>
		/// <value>
		/// The chat identifier.
		/// </value>
		public long ChatId
		{
			// MessageModel is a partial class; the namecolor and messagebackgroundcolor fields
			// used below are not declared in this file, so they live in its other part.
			get { return chatId; }
			set
			{
				chatId = value;
				OnPropertyChanged("ChatId");
			}
		}

		/// <summary>
		/// Gets or sets the msg identifier.
		/// </summary>
		/// <value>
		/// The msg identifier.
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
		public Color NameColor
		{
			get
			{
				// Returns namecolor from the other part of this partial class.
				return namecolor;
			}
			set
			{
				namecolor = value;
				OnPropertyChanged("NameColor");
			}
		}

		/// <summary>
		/// Gets or sets the color of the message background.
		/// </summary>
		/// <value>
		/// The color of the message background.
		/// </value>
		public Color MessageBackgroundColor
		{
			get
			{
				// Returns messagebackgroundcolor from the other part of this partial class.
				return messagebackgroundcolor;
			}
			set
			{
				messagebackgroundcolor = value;
				OnPropertyChanged("MessageBackgroundColor");
			}
		}
		/// <summary>
		/// Gets or sets the respond command.
		/// </summary>
		/// <value>
		/// The respond command.
		/// </value>
		public Command RespondCommand
		{
			get { return respondcommand; }
			set
			{
				respondcommand = value;
				OnPropertyChanged("RespondCommand");
			}
		}
		/// <summary>
		/// Gets or sets the message responds.
		/// </summary>
		/// <value>
		/// The message responds.
		/// </value>
		public List<MessageRespond> MessageResponds
		{
			// MessageResponds notifies only when the list is replaced; adding or removing items in
			// place raises nothing.
			get { return messageresponds; }
			set
			{
				messageresponds = value;
				OnPropertyChanged("MessageResponds");
			}
		}

		/// <summary>
		/// Gets or sets the respond stack.
		/// </summary>
		/// <value>
		/// The respond stack.
		/// </value>
		public StackLayout RespondStack
		{
			// The model holds a StackLayout view object, so each message keeps its own layout and
			// should not be shared between rows.
			get { return respondstack; }
			set
			{
				respondstack = value;
				OnPropertyChanged("RespondStack");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is collapse.
		/// </summary>
		/// <value>
		///   <c>true</c> if collapse; otherwise, <c>false</c>.
		/// </value>
		public bool IsCollapse
		{
			// IsCollapse and IsExpand are set separately; nothing here keeps them opposite, so
			// whatever sets them must keep them consistent.
			get { return isCollapse; }
			set
			{
				isCollapse = value;
				OnPropertyChanged("IsCollapse");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is expand.
		/// </summary>
		/// <value>
		///   <c>true</c> if expand; otherwise, <c>false</c>.
		/// </value>
		public bool IsExpand
		{
			get { return isExpand; }
			set
			{
				isExpand = value;
				OnPropertyChanged("IsExpand");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is respond message show hide.
		/// </summary>
		/// <value>
		///   <c>true</c> if respond message show hide; otherwise, <c>false</c>.
		/// </value>
		public bool IsRespondMessageShowHide
		{
			get { return isRespondMessageShowHide; }
			set
			{
				// Shows or hides the responses independently of the collapse and expand flags.
				isRespondMessageShowHide = value;
				OnPropertyChanged("IsRespondMessageShowHide");
			}
		}
		/// <summary>
		/// Gets or sets the collapse command.
		/// </summary>
		/// <value>
		/// The collapse command.
		/// </value>
		public Command CollapseCommand
		{
			get { return collapseCommand; }
			set
			{
				collapseCommand = value;
				OnPropertyChanged("CollapseCommand");
			}
		}

		/// <summary>
		/// Gets or sets the expand command.
		/// </summary>
		/// <value>
		/// The expand command.
		/// </value>
		public Command ExpandCommand
		{
			get { return expandCommand; }
			set
			{
				expandCommand = value;
				OnPropertyChanged("ExpandCommand");
			}
		}

		/// <summary>
		/// This field is declared next to its property instead of with the field block above.
		/// </summary>
		private Xamarin.Forms.Command flagMessageCommand;
		/// <summary>
		/// Gets or sets the flag message command.
		/// </summary>
		/// <value>
		/// The flag message command.
		/// </value>
		public Command FlagMessageCommand
		{
			get { return flagMessageCommand; }
			set
			{
				flagMessageCommand = value;
				OnPropertyChanged("FlagMessageCommand");
			}
		}

		private string messageFlag;
		/// <summary>
		/// Gets or sets the message flag.
		/// </summary>
		/// <value>
		/// The message flag.
		/// </value>
		public string MessageFlag
		{
			// MessageFlag is a string, not a bool; its values are set by whoever builds the row.
			get { return messageFlag; }
			set
			{
				messageFlag = value;
				OnPropertyChanged("MessageFlag");
			}
		}

		private string markUserId;
		/// <summary>
		/// Gets or sets the mark user identifier.
		/// </summary>
		/// <value>
		/// The mark user identifier.
		/// </value>
		public string MarkUserId
		{
			// MarkUserId is kept as given and is not compared with anything in this class.
			get { return markUserId; }
			set
			{
				markUserId = value;
				OnPropertyChanged("MarkUserId");
			}
		}
		/// <summary>
		/// Gets or sets the ellipsis command.
		/// </summary>
		/// <value>
		/// The ellipsis command.
		/// </value>
		public Command EllipsisCommand
		{
			get { return ellipsisCommand; }
			set
			{
				ellipsisCommand = value;
				OnPropertyChanged("EllipsisCommand");
			}
		}
		/// <summary>
		/// Gets or sets the ellipsis hide command.
		/// </summary>
		/// <value>
		/// The ellipsis hide command.
		/// </value>
		public Command EllipsisHideCommand
		{
			get { return ellipsisHideCommand; }
			set
			{
				ellipsisHideCommand = value;
				OnPropertyChanged("EllipsisHideCommand");
			}
		}

		/// <summary>
		/// Turning on the ellipsis menu does not by itself show or hide any other control in this
		/// model.
		/// </summary>
		public bool IsVisibleEllipsis
		{
			get { return isVisibleEllipsis; }
			set
			{
				isVisibleEllipsis = value;
				OnPropertyChanged("IsVisibleEllipsis");
			}
		}


		public Command BlockCommand
		{
			get { return blockCommand; }
			set
			{
				blockCommand = value;
				OnPropertyChanged("BlockCommand");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is flag chat report.
		/// </summary>
		/// <value>
		///   <c>true</c> if flag chat report; otherwise, <c>false</c>.
		/// </value>
		public bool FlagChatReport
		{
			// FlagChatReport and ChatFlagImage are separate, so the image must be set along with
			// the flag or the icon will show the old state.
			get { return flagChatReport; }
			set
			{
				flagChatReport = value;
				OnPropertyChanged("FlagChatReport");
			}
		}
		/// <summary>
		/// Gets or sets the chat flag image.
		/// </summary>
		/// <value>
		/// The chat flag image.
		/// </value>
		public string ChatFlagImage
		{
			get { return chatFlagImage; }
			set
			{
				chatFlagImage = value;
				OnPropertyChanged("ChatFlagImage");
			}
		}
		/// <summary>
		/// Gets or sets the flag chat command.
		/// </summary>
		/// <value>
		/// The flag chat command.
		/// </value>
		public Command FlagChatCommand
		{
			get { return flagChatCommand; }
			set
			{
				flagChatCommand = value;
				OnPropertyChanged("FlagChatCommand");
			}
		}
		
		/// <summary>
		/// Gets or sets the block message command.
		/// </summary>
		/// <value>
		/// The block message command.
		/// </value>
		public Command BlockMessageCommand
		{
			get { return blockMessageCommand; }
			set
			{
				blockMessageCommand = value;
				OnPropertyChanged("BlockMessageCommand");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.MessageModel is block message.
		/// </summary>
		/// <value>
		///   <c>true</c> if block message; otherwise, <c>false</c>.
		/// </value>
		public bool IsBlockMessage
		{
			// IsBlockMessage and BlockMessageImage must be set together for the icon to match the
			// block state.
			get { return isBlockMessage; }
			set
			{
				isBlockMessage = value;
				OnPropertyChanged("IsBlockMessage");
			}
		}
		/// <summary>
		/// Gets or sets the block message image.
		/// </summary>
		/// <value>
		/// The block message image.
		/// </value>
		public string BlockMessageImage
		{
			get { return blockMessageImage; }
			set
			{
				blockMessageImage = value;
				OnPropertyChanged("BlockMessageImage");
			}
		}
		/// <summary>
		/// Gets or sets the read un read image.
		/// </summary>
		/// <value>
		/// The read un read image.
		/// </value>
		public string ReadUnReadImage
		{
			// The read state is shown only through this image name; no bool is kept for it here.
			get { return readUnReadImage; }
			set
			{
				readUnReadImage = value;
				OnPropertyChanged("ReadUnReadImage");
			}
		}
	}
}
