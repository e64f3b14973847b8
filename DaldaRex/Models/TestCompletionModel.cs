/*
 * Carries completion text with a logo and test name; setters raise no change notifications.
 */
namespace DaldaRex.Models
{
    /// <summary>
    /// test completion model
    /// </summary>
    public class TestCompletionModel
    {
        public string TestCompletionText { get; set; }
        public string LogoName { get; set; }

        public string TestName { get; set; }
    }
}
