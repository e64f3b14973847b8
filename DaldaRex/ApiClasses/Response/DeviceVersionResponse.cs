/*
 * Version-check reply that wraps one DeviceVersion; the nested object is null when the JSON omits
 * it, so callers must check it before reading.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class DeviceVersionResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "deviceVersion")]
        public DeviceVersion DeviceVersion { get; set; }
    }
}
