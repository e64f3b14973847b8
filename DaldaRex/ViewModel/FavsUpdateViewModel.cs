using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs the FavsUpdateView mock-up: its header logo, Back and the comment being updated.
    /// </summary>
    public class FavsUpdateViewModel : CommentsViewModel
    {
        public FavsUpdateViewModel()
        {
        }

        public FavsUpdateViewModel(ImageSource source, string caption, string commentID, int isComment)
        {
            UpdateComment = caption;
        }

        public string UpdateComment { get; set; }
    }
}
