/*
 * Survey list reply: a code, a message and MySurveysModel items under "mySurveys"; the list is
 * null, not empty, when that key is absent.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class MySurveyResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "mySurveys")]
        public List<MySurveysModel> MySurveys { get; set; }
    }
}
