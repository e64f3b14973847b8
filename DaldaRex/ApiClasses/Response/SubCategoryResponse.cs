/*
 * Subcategory reply; the list is an ObservableCollection of SubCategoryList items, so a bound view
 * reflects later additions and removals without the collection being replaced.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class SubCategoryResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }

        [JsonProperty(PropertyName = "subCategories")]
        public ObservableCollection<SubCategoryList> SubCategories { get; set; }
    }
}
