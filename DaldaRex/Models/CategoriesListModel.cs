using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// Categories List Model
    /// </summary>
    public class CategoriesListModel : ObservableObject
	{
		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		public int Id { get; set; }
		/// <summary>
		/// Gets or sets the icon.
		/// </summary>
		/// <value>
		/// The icon.
		/// </value>
		public string Icon { get; set; }
		/// <summary>
		/// Gets or sets the name of the category.
		/// </summary>
		/// <value>
		/// The name of the category.
		/// </value>
		public string CategoryName { get; set; }

		/// <summary>
		/// Gets or sets the nav icon.
		/// </summary>
		/// <value>
		/// The nav icon.
		/// </value>
		public string NavIcon { get; set; }

		/// <summary>
		/// Only FvIcon raises change notifications in this model; the other properties are set once
		/// before binding and later changes to them do not refresh the view.
		/// </summary>
		private string fvIcon;
		/// <summary>
		/// Gets or sets the fv icon.
		/// </summary>
		/// <value>
		/// The fv icon.
		/// </value>
		public string FvIcon
		{
			get { return fvIcon; }
			set
			{
				fvIcon = value;
				// The name string must match the property name exactly, or bound views will not
				// update.
				OnPropertyChanged("FvIcon");
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="CategoriesListModel"/> is flag.
		/// </summary>
		/// <value>
		///   <c>true</c> if flag; otherwise, <c>false</c>.
		/// </value>
		[JsonProperty(PropertyName = "isflag")]
		public bool Isflag { get; set; }

		/// <summary>
		/// Gets or sets the logo.
		/// </summary>
		/// <value>
		/// The logo.
		/// </value>
		public ImageSource Logo { get; set; }

		/// <summary>
		/// Gets or sets the category command.
		/// </summary>
		/// <value>
		/// The category command.
		/// </value>
		public Command CategoryCommand { get; set; }

		/// <summary>
		/// Gets or sets the category discussion command.
		/// </summary>
		/// <value>
		/// The category discussion command.
		/// </value>
		public Command CategoryDiscussionCommand { get; set; }

		/// <summary>
		/// Gets or sets the favorate command.
		/// </summary>
		/// <value>
		/// The favorate command.
		/// </value>
		public Command FavorateCommand { get; set; }
	}
}
