namespace DaldaRex.Models
{
    /// <summary>
    /// Read UnRead Model
    /// </summary>
    public class ReadUnReadModel
    {
        /// <summary>
        /// Gets or sets the sender identifier.
        /// </summary>
        /// <value>
        /// The sender identifier.
        /// </value>
        public string SenderId { get; set; }

        /// <summary>
        /// Gets or sets the receive identifier.
        /// </summary>
        /// <value>
        /// The receive identifier.
        /// </value>
        public string ReceiveId { get; set; }
    }
}
