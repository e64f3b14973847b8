using DaldaRex.ApiClasses.Request;

namespace DaldaRex.Models
{
    /// <summary>
    /// Discussion Message SignalR Model
    /// </summary>
    public class DiscussionMessageSignalRModel
    {
        /// <summary>
        /// Gets or sets the name of the full.
        /// </summary>
        /// <value>
        /// The name of the full.
        /// </value>
        public string FullName { get; set; }
        /// <summary>
        /// Gets or sets the message identifier.
        /// </summary>
        /// <value>
        /// The message identifier.
        /// </value>
        public long MessageId { get; set; }
        /// <summary>
        /// Gets or sets the response identifier.
        /// </summary>
        /// <value>
        /// The response identifier.
        /// </value>
        public long ResponseId { get; set; }
        /// <summary>
        /// Gets or sets the discussion message request.
        /// </summary>
        /// <value>
        /// The discussion message request.
        /// </value>
        public DiscussionMessageRequest DiscussionMessageRequest { get; set; }
    }
}
