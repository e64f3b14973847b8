/*
 * Favourite subcategory reply; the "subcategoriesList" key is deserialized into TestDefModel
 * items, so the element type sets each item's shape, not the key's name.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class FavSubCatResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "subcategoriesList")]
        public List<TestDefModel> SubcategoriesList { get; set; }
    }
}
