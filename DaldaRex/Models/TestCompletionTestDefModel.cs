/*
 * Mirrors the sub-category model for a test definition: id, name, logo, attempt count and two
 * bindable commands, without change notifications.
 */
using Xamarin.Forms;

namespace DaldaRex.Models
{
    /// <summary>
    /// test completion test definition model.
    /// </summary>
    public class TestCompletionTestDefModel
    {
        public int TDefId { get; set; }
        public string TestName { get; set; }
        public string LogoName { get; set; }
        public int AtemptsCount { get; set; }

        public Command TDefCommand { get; set; }
        public Command TDefDiscussionCommand { get; set; }
    }
}
