/*
 * Favourites reply whose "categoriesList" entries are MyFavsResponse objects, and each of those
 * carries its own nested status along with the category fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class MyAllFavsResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }

        [JsonProperty(PropertyName = "categoriesList")]
        public List<MyFavsResponse> CategoriesList { get; set; }
    }
}
