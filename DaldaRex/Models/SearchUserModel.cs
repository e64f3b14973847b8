using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// Every property except the two commands raises a change, so favourite and flag state can be
	/// toggled in a shown list.
	/// </summary>
	public class SearchUserModel : ObservableObject
	{
		/// <summary>
		/// Gets or sets the mob user identifier.
		/// </summary>
		/// <value>
		/// The mob user identifier.
		/// </value>
		private string mobUserId;
		/// <summary>
		/// Gets or sets the name of the first.
		/// </summary>
		/// <value>
		/// The name of the first.
		/// </value>
		private string firstName;
		/// <summary>
		/// Gets or sets the name of the last.
		/// </summary>
		/// <value>
		/// The name of the last.
		/// </value>
		private string lastName;
		/// <summary>
		/// Gets or sets the profile image.
		/// </summary>
		/// <value>
		/// The profile image.
		/// </value>
		private ImageSource profileImg;
		/// <summary>
		/// Gets or sets the favorite.
		/// </summary>
		/// <value>
		/// The favorite.
		/// </value>
		private string favorite;
		/// <summary>
		/// Gets or sets a value indicating whether this DaldaRex.Models.SearchUserModel is flagged.
		/// </summary>
		/// <value>
		///   <c>true</c> if flagged; otherwise, <c>false</c>.
		/// </value>
		private bool isflag;
		/// <summary>
		/// Gets or sets the mob user identifier.
		/// </summary>
		/// <value>
		/// The mob user identifier.
		/// </value>
		public string MobUserId
		{
			// The change names passed to OnPropertyChanged must match the property names for
			// bindings to refresh.
			get { return mobUserId; }
			set
			{
				mobUserId = value;
				OnPropertyChanged("MobUserId");
			}
		}
		/// <summary>
		/// Gets or sets the name of the first.
		/// </summary>
		/// <value>
		/// The name of the first.
		/// </value>
		public string FirstName
		{
			get { return firstName; }
			set
			{
				firstName = value;
				OnPropertyChanged("FirstName");
			}
		}
		/// <summary>
		/// Gets or sets the name of the last.
		/// </summary>
		/// <value>
		/// The name of the last.
		/// </value>
		public string LastName
		{
			get { return lastName; }
			set
			{
				lastName = value;
				OnPropertyChanged("LastName");
			}
		}
		/// <summary>
		/// Gets or sets the profile image.
		/// </summary>
		/// <value>
		/// The profile image.
		/// </value>
		public ImageSource ProfileImg
		{
			get { return profileImg; }
			set
			{
				profileImg = value;
				OnPropertyChanged("ProfileImg");
			}
		}
		/// <summary>
		/// Gets or sets the favorite.
		/// </summary>
		/// <value>
		/// The favorite.
		/// </value>
		public string Favorite
		{
			// Favorite is a string rather than a bool, so whatever sets it decides the values it
			// may hold.
			get { return favorite; }
			set
			{
				favorite = value;
				OnPropertyChanged("Favorite");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [is flag].
		/// </summary>
		/// <value>
		/// <c>true</c> if [is flag]; otherwise, <c>false</c>.
		/// </value>
		public bool IsFlag
		{
			// IsFlag is backed by the field isflag; both names must be kept in step when renaming.
			get { return isflag; }
			set
			{
				isflag = value;
				OnPropertyChanged("IsFlag");
			}
		}
		/// <summary>
		/// Gets or sets the favorite command.
		/// </summary>
		/// <value>
		/// The favorite command.
		/// </value>
		public Command FavoriteCommand { get; set; }
		/// <summary>
		/// Gets or sets the user tap command.
		/// </summary>
		/// <value>
		/// The user tap command.
		/// </value>
		public Command UserTapCommand { get; set; }
	}
}
