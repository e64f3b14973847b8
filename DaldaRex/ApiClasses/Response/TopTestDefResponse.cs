/*
 * One subcategory with its test definitions. The attributes use capitalized keys, which Json.NET
 * still matches regardless of case, and TestDefList is observable so bound views see items added
 * or removed later.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace DaldaRex.ApiClasses.Response
{
    public class TopTestDefResponse
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
        [JsonProperty(PropertyName = "SubCatName")]
        public string SubCatName { get; set; }
        [JsonProperty(PropertyName = "LogoName")]
        public string LogoName { get; set; }
        [JsonProperty(PropertyName = "testDefList")]
        public ObservableCollection<TestDefResponse> TestDefList { get; set; }
    }
}
