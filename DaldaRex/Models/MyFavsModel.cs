using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// My FavouriteModel
    /// </summary>
    public class MyFavsModel
    {
        /// <summary>
        /// Gets or sets the cat identifier.
        /// </summary>
        /// <value>
        /// The cat identifier.
        /// </value>
        public int CatId { get; set; }
        /// <summary>
        /// Gets or sets the fav logo.
        /// </summary>
        /// <value>
        /// The fav logo.
        /// </value>
        public ImageSource FavLogo { get; set; }
        /// <summary>
        /// Gets or sets the name of the favs.
        /// </summary>
        /// <value>
        /// The name of the favs.
        /// </value>
        public string FavsName { get; set; }
        /// <summary>
        /// Gets or sets the fav text.
        /// </summary>
        /// <value>
        /// The fav text.
        /// </value>
        public string FavsText { get; set; }
        /// <summary>
        /// Gets or sets the emoji.
        /// </summary>
        /// <value>
        /// The emoji.
        /// </value>
        public string Emoji { get; set; }
        /// <summary>
        /// Gets or sets the name of the section.
        /// </summary>
        /// <value>
        /// The name of the section.
        /// </value>
        public string SectionName { get; set; }
        /// <summary>
        /// Gets or sets the fav enable.
        /// </summary>
        /// <value>
        /// The fav enable.
        /// </value>
        public int FavEnable { get; set; }

        /// <summary>
        /// Gets or sets the see all text.
        /// </summary>
        /// <value>
        /// The see all text.
        /// </value>
        public string SeeAll { get; set; }
    }
}
