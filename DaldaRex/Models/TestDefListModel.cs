using DaldaRex.ApiClasses.Request;
using DaldaRex.CommonHelper;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// test definition list
	/// </summary>
	public class TestDefListModel : ObservableObject
	{
		/// <summary>
		/// The identifier
		/// </summary>
		private int id;
		/// <summary>
		/// The icon
		/// </summary>
		private string icon;
		/// <summary>
		/// The test name
		/// </summary>
		private string testName;
		/// <summary>
		/// The nav icon
		/// </summary>
		private string navIcon;
		/// <summary>
		/// The logo
		/// </summary>
		private ImageSource logo;

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public int Id
		{
			// Id, Icon, TestName, NavIcon and Logo notify on change, so a shown row refreshes when
			// they are set.
			get { return id; }
			set
			{
				id = value;
				OnPropertyChanged("Id");
			}
		}

		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>
		/// The icon.
		/// </value>
		public string Icon
		{
			get { return icon; }
			set
			{
				icon = value;
				OnPropertyChanged("Icon");
			}
		}

		/// <summary>
		/// Gets or sets the name of the test.
		/// </summary>
		/// <value>
		/// The name of the test.
		/// </value>
		public string TestName
		{
			get { return testName; }
			set
			{
				testName = value;
				OnPropertyChanged("TestName");
			}
		}

		/// <summary>
		/// Gets or sets the nav icon.
		/// </summary>
		/// <value>
		/// The nav icon.
		/// </value>
		public string NavIcon
		{
			get { return navIcon; }
			set
			{
				navIcon = value;
				// NavIcon and Icon are separate strings; setting one does not update the other.
				OnPropertyChanged("NavIcon");
			}
		}

		/// <summary>
		/// Gets or sets the logo.
		/// </summary>
		/// <value>
		/// The logo.
		/// </value>
		public ImageSource Logo
		{
			get { return logo; }
			set
			{
				logo = value;
				// Logo is an ImageSource, so callers build it from Icon or elsewhere; this class
				// never derives it.
				OnPropertyChanged("Logo");
			}
		}

		/// <summary>
		/// Gets or sets the sub cat identifier.
		/// </summary>
		/// <value>
		/// The sub cat identifier.
		/// </value>
		public int subCatId { get; set; }
		/// <summary>
		/// Gets or sets the test code.
		/// </summary>
		/// <value>
		/// The test code.
		/// </value>
		public string testCode { get; set; }

		/// <summary>
		/// Gets or sets the test definition command.
		/// </summary>
		/// <value>
		/// The test definition command.
		/// </value>
		private Xamarin.Forms.Command testDefCommand;

		/// <summary>
		/// Gets or sets the test definition command.
		/// </summary>
		/// <value>
		/// The test definition command.
		/// </value>
		public Command TestDefCommand
		{
			get { return testDefCommand; }
			set
			{
				// The command fields notify so handlers can be attached after the row is already
				// bound.
				testDefCommand = value;
				OnPropertyChanged("TestDefCommand");
			}
		}

		private Xamarin.Forms.Command shareTestCommand;
		/// <summary>
		/// Gets or sets the share test command.
		/// </summary>
		/// <value>
		/// The share test command.
		/// </value>
		public Command ShareTestCommand
		{
			get { return shareTestCommand; }
			set
			{
				// The share and discussion commands are independent and may be left null when a
				// row does not offer them.
				shareTestCommand = value;
				OnPropertyChanged("ShareTestCommand");
			}
		}

		private Xamarin.Forms.Command topTestDiscussionCommand;
		/// <summary>
		/// Gets or sets the top test discussion command.
		/// </summary>
		/// <value>
		/// The top test discussion command.
		/// </value>
		public Command TopTestDiscussionCommand
		{
			get { return topTestDiscussionCommand; }
			set
			{
				topTestDiscussionCommand = value;
				OnPropertyChanged("TopTestDiscussionCommand");
			}
		}
	}
}
