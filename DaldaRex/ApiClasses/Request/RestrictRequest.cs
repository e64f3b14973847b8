/*
 * Request body setting the Snooze, Ignore and Block booleans for one user toward another.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class RestrictRequest
    {
        public string SignUserId { get; set; }

        public string ReceiverUserId { get; set; }

        public bool Snooze { get; set; }

        public bool Ignore { get; set; }

        public bool Block { get; set; }
    }
}
