using DaldaRex.ApiClasses.Response;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// sub categories list model
    /// </summary>
    public class SubCategoriesListModel
	{
		/// <summary>
		/// Gets or sets the cat icon.
		/// </summary>
		/// <value>
		/// The cat icon.
		/// </value>
		public ImageSource CatIcon { get; set; }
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
		/// Gets or sets the sub category lists.
		/// </summary>
		/// <value>
		/// The sub category lists.
		/// </value>
		[JsonProperty(PropertyName = "subCategoryLists")]
		public ObservableCollection<SubCategoryList> SubCategoryLists { get; set; }
	}
}
