/*
 * Request body linking a responding user's id and reply text to the message identified by MsgId.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class DiscussionRespondRequest
    {
        public long Id { get; set; }
        public long MsgId { get; set; }

        public string RepondedUserId { get; set; }

        public string RespondedMessage { get; set; }

        public bool IsRespond { get; set; }
    }
}
