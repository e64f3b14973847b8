using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// My Surveys Model
	/// </summary>
	public class MySurveysModel : ObservableObject
	{
		/// <summary>
		/// Gets or sets the t definition identifier.
		/// </summary>
		/// <value>
		/// The t definition identifier.
		/// </value>
		public long? TDefId { get; set; }
		/// <summary>
		/// Gets or sets the name of the test.
		/// </summary>
		/// <value>
		/// The name of the test.
		/// </value>
		public string TestName { get; set; }
		/// <summary>
		/// Gets or sets the name of the logo.
		/// </summary>
		/// <value>
		/// The name of the logo.
		/// </value>
		public string LogoName { get; set; }

		/// <summary>
		/// Commands notify on change so a row can be given its handlers after it is already
		/// displayed.
		/// </summary>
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
				testDefCommand = value;
				OnPropertyChanged("TestDefCommand");
			}
		}

		/// <summary>
		/// TDefId is nullable, so handlers behind these commands must allow a survey with no
		/// definition id.
		/// </summary>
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
