/*
 * Request body holding a chat id, a boolean flag and a SignId.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class ChatFlagRequest
    {

        public long ChatId { get; set; }
        public bool Flag { get; set; }
        public string SignId { get; set; }

    }
}
