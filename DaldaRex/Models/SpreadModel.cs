using Newtonsoft.Json;

namespace DaldaRex.Models
{
	/// <summary>
	/// Spread Model
	/// </summary>
	public class SpreadModel
	{
		/// <summary>
		/// Gets or sets the spread text.
		/// </summary>
		/// <value>
		/// The spread text.
		/// </value>
		[JsonProperty(PropertyName = "spreadText")]
		public string SpreadText { get; set; }
		/// <summary>
		/// Gets or sets the click here text.
		/// </summary>
		/// <value>
		/// The click here text.
		/// </value>
		public string ClickHereText { get; set; }
		/// <summary>
		/// Gets or sets the banner text.
		/// </summary>
		/// <value>
		/// The banner text.
		/// </value>
		public string BannerText { get; set; }

		/// <summary>
		/// Gets or sets the bottom text.
		/// </summary>
		/// <value>
		/// The bottom text.
		/// </value>
		public string BottomText { get; set; }
	}
}
