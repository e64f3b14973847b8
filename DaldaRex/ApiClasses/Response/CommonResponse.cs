/*
 * Bare status reply with only a code and message, for calls whose result carries no other data.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class CommonResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
    }
}
