using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.Views
{
    // PLACEHOLDER: filled in by its issue.
    public partial class MenuMaster : MasterDetailPage
    {
        public MenuMaster() { }
    }
}
