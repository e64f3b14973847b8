using SQLite;
using System;

namespace DaldaRex.Models
{
	/// <summary>
	/// SQLite-net maps this class to the ForgotPassword table by this name, so renaming the class
	/// does not move the data.
	/// </summary>
	[Table("ForgotPassword")]
	/// <summary>
	/// Forgot Password
	/// </summary>
	public class ForgotPwd
	{
		/// <summary>
		/// Gets or sets the email identifier.
		/// </summary>
		/// <value>
		/// The email identifier.
		/// </value>
		public string EmailId { get; set; }
		/// <summary>
		/// Gets or sets the otp.
		/// </summary>
		/// <value>
		/// The otp.
		/// </value>
		public string Otp { get; set; }
		/// <summary>
		/// Gets or sets the datetime.
		/// </summary>
		/// <value>
		/// The datetime.
		/// </value>
		public DateTime Datetime { get; set; }
	}
}
