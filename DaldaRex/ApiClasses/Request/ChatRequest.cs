/*
 * Request body holding RequestId and ResponseId user ids, the message Text, and the IsEnable and
 * ReadUnRead switches.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class ChatRequest
    {
        public string RequestId { get; set; }

        public string ResponseId { get; set; }

        public bool IsEnable { get; set; }

        public string Text { get; set; }

        public bool ReadUnRead { get; set; }
    }
}
