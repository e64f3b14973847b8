using DaldaRex.ApiClasses.Response;
using DaldaRex.CommonHelper;
using System;

namespace DaldaRex.Models
{
    /// <summary>
    /// Chat Model
    /// </summary>
    public class ChatModel
    {
        /// <summary>
        /// Gets or sets the chat identifier.
        /// </summary>
        /// <value>
        /// The chat identifier.
        /// </value>
        public int ChatId { get; set; }
        /// <summary>
        /// Gets or sets the msg group identifier.
        /// </summary>
        /// <value>
        /// The msg group identifier.
        /// </value>
        public int MsgGroupId { get; set; }
        /// <summary>
        /// Gets or sets the chat text.
        /// </summary>
        /// <value>
        /// The chat text.
        /// </value>
        public string ChatText { get; set; }
        /// <summary>
        /// Gets or sets the sender identifier.
        /// </summary>
        /// <value>
        /// The sender identifier.
        /// </value>
        public string SenderId { get; set; }
        /// <summary>
        /// Gets or sets the receiver identifier.
        /// </summary>
        /// <value>
        /// The receiver identifier.
        /// </value>
        public string ReceiverId { get; set; }
        /// <summary>
        /// Gets or sets the name of the full.
        /// </summary>
        /// <value>
        /// The name of the full.
        /// </value>
        public string FullName { get; set; }
        /// <summary>
        /// Gets or sets the chat time.
        /// </summary>
        /// <value>
        /// The chat time.
        /// </value>
        public DateTime ChatTime { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [flag report].
        /// </summary>
        /// <value>
        /// <c>true</c> if [flag report]; otherwise, <c>false</c>.
        /// </value>
        public bool FlagReport { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [read un read].
        /// </summary>
        /// <value>
        /// <c>true</c> if [read un read]; otherwise, <c>false</c>.
        /// </value>
        public bool ReadUnRead { get; set; }
    }
}
