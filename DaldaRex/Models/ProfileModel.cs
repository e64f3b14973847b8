using SQLite;
using System;
using Xamarin.Forms;

namespace DaldaRex.Models
{
	/// <summary>
	/// Profile Model
	/// </summary>
	public class ProfileModel
	{
		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		/// <value>
		/// The first name.
		/// </value>
		public string FirstName { get; set; }
		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		/// <value>
		/// The last name.
		/// </value>
		public string LastName { get; set; }
		/// <summary>
		/// Gets or sets the email identifier.
		/// </summary>
		/// <value>
		/// The email identifier.
		/// </value>
		public string EmailId { get; set; }
		/// <summary>
		/// Gets or sets the gender.
		/// </summary>
		/// <value>
		/// The gender.
		/// </value>
		public string Gender { get; set; }
		/// <summary>
		/// Gets or sets the phone no.
		/// </summary>
		/// <value>
		/// The phone no.
		/// </value>
		public string PhoneNo { get; set; }
		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		/// <value>
		/// The address.
		/// </value>
		public string Address { get; set; }
		/// <summary>
		/// Gets or sets the zip code.
		/// </summary>
		/// <value>
		/// The zip code.
		/// </value>
		public string ZipCode { get; set; }
		/// <summary>
		/// Gets or sets the profile pic.
		/// </summary>
		/// <value>
		/// The profile pic.
		/// </value>
		public ImageSource ProfilePic { get; set; }
		/// <summary>
		/// Gets or sets the dob.
		/// </summary>
		/// <value>
		/// The dob.
		/// </value>
		public DateTime Dob { get; set; }
		/// <summary>
		/// Gets or sets the modified on.
		/// </summary>
		/// <value>
		/// The modified on.
		/// </value>
		public DateTime ModifiedOn { get; set; }
	}
}
