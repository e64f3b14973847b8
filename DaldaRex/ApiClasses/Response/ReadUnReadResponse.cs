/*
 * Status-only reply with code and message strings, the same shape as CommonResponse.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class ReadUnReadResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
    }
}
