/*
 * Reply for a conversation's messages: status strings, a BlockFlag that is false when absent, and
 * the ChatModel list, which stays null rather than empty when its key is missing.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class ChatResponse
    {
        [JsonProperty(PropertyName ="responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "blockFlag")]
        public bool BlockFlag { get; set; }
        [JsonProperty(PropertyName = "chatModels")]
        public List<ChatModel> ChatModels { get; set; }
    }
}
