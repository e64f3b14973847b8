/*
 * Reply for test completion by test definition; TextCompleteTestDef has no attribute, so Json.NET
 * fills it only from a key spelled like the property name, in any case.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class TestCompletionTestDefResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        public List<TestCompletionTestDefModel> TextCompleteTestDef { get; set; }
    }
}
