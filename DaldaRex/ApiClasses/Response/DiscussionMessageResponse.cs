/*
 * Reply for discussion messages; DiscussionModels has no attribute, so Json.NET fills it from a
 * key that matches the property name in any case.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class DiscussionMessageResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        public List<DiscussionModel> DiscussionModels { get; set; }
    }
}
