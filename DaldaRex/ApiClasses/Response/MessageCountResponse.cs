/*
 * Count reply; MessageCount is a plain int, so a missing key reads as 0.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class MessageCountResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "messageCount")]
        public int MessageCount { get; set; }
    }
}
