/*
 * Result of a discussion block call: status code and message strings plus the IsBlock flag, which
 * stays false when the key is missing.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class BlockUserDiscussionResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "isBlock")]
        public bool IsBlock { get; set; }
    }
}
