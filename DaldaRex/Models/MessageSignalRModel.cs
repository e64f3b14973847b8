using DaldaRex.ApiClasses.Request;

namespace DaldaRex.Models
{
    /// <summary>
    /// Message SignalR Model
    /// </summary>
    public class MessageSignalRModel
    {
        /// <summary>
        /// Gets or sets the name of the full.
        /// </summary>
        /// <value>
        /// The name of the full.
        /// </value>
        public string FullName { get; set; }
        /// <summary>
        /// Gets or sets the chat identifier.
        /// </summary>
        /// <value>
        /// The chat identifier.
        /// </value>
        public long ChatId { get; set; }
        /// <summary>
        /// Gets or sets the chat request model.
        /// </summary>
        /// <value>
        /// The chat request model.
        /// </value>
        public ChatRequest ChatRequestModel { get; set; }
    }
}
