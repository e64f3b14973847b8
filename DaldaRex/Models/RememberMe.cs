using SQLite;

namespace DaldaRex.Models
{
    /// <summary>
    /// Remember Me public
    /// </summary>
    [Table("RememberMe")]
    public class RememberMe
    {
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>
        /// The user identifier.
        /// </value>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password { get; set; }
    }
}
