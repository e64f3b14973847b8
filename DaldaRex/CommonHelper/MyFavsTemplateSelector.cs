using DaldaRex.Models;
using Xamarin.Forms;

namespace DaldaRex.CommonHelper
{
    /// <summary>
    /// My Favs rows: a section row (it has SeeAll) or a favourite.
    /// </summary>
    public class MyFavsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SectionTemplate { get; set; }
        public DataTemplate FavsTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return ((MyFavsModel)item).SeeAll != null ? SectionTemplate : FavsTemplate;
        }
    }
}
