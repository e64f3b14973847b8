/*
 * Wraps chat-list rows in an ObservableCollection, so a bound list view picks up rows added or
 * removed later without the property being reassigned.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class ChatHistoryResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "chatHistories")]
        public ObservableCollection<ChatHistory> ChatHistories { get; set; }
    }
}
