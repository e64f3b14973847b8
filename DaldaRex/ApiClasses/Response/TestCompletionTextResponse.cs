/*
 * Reply carrying a single TestCompletionModel under "testCompletionText" plus status strings; that
 * object is null when the key is missing, so check it before use.
 */
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class TestCompletionTextResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "testCompletionText")]
        public TestCompletionModel TestCompletionText { get; set; }
    }
}
