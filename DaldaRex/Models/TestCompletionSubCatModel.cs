/*
 * Carries a sub-category's id, name, logo and attempt count, plus two commands a view can bind;
 * setters raise no change notifications.
 */
using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// test completion sub category model.
    /// </summary>
    public class TestCompletionSubCatModel
    {
        public int SubCatId { get; set; }
        public string SubCatName { get; set; }
        public string LogoName { get; set; }
        public int AtemptsCount { get; set; }

        public Command CmdSelectSubCategory { get; set; }
        public Command CmdDiscussionSubCategory { get; set; }
    }
}
