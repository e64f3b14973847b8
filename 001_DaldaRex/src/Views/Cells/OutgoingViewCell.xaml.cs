using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.Views.Cells
{
    // PLACEHOLDER: filled in by its issue.
    public partial class OutgoingViewCell : ViewCell
    {

    }
}
