/*
 * Shared status object nested in LoginResponse, MyFavsResponse and UserResponse. Besides the code
 * and message it can return a block flag and 64-bit message, response and chat ids, each 0 when
 * absent.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class Responses
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }

        [JsonProperty(PropertyName="blockFlag")]
        public bool BlockFlag { get; set; }

        [JsonProperty(PropertyName="messageId")]
        public long MessageId { get; set; }

        [JsonProperty(PropertyName = "responseId")]
        public long ResponseId { get; set; }

        [JsonProperty(PropertyName = "chatId")]
        public long ChatId { get; set; }
    }
}
