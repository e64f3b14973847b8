using System;

namespace DaldaRex.Models
{
    /// <summary>
    /// registration model public
    /// </summary>
    public class RegistrationModel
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
		/// Gets or sets the dob.
		/// </summary>
		/// <value>
		/// The dob.
		/// </value>
		public DateTime Dob { get; set; }
		/// <summary>
		/// Gets or sets the gender.
		/// </summary>
		/// <value>
		/// The gender.
		/// </value>
		public string Gender { get; set; }
		/// <summary>
		/// Gets or sets the email identifier.
		/// </summary>
		/// <value>
		/// The email identifier.
		/// </value>
		public string EmailId { get; set; }
		/// <summary>
		/// Gets or sets the phone no.
		/// </summary>
		/// <value>
		/// The phone no.
		/// </value>
		public string PhoneNo { get; set; }
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>
		/// The password.
		/// </value>
		public string Password { get; set; }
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
		/// Gets or sets the profile image.
		/// </summary>
		/// <value>
		/// The profile image.
		/// </value>
		public string ProfileImg { get; set; }
		/// <summary>
		/// Gets or sets the type of the profile.
		/// </summary>
		/// <value>
		/// The type of the profile.
		/// </value>
		public string ProfileType { get; set; }
		/// <summary>
		/// Gets or sets the device identifier.
		/// </summary>
		/// <value>
		/// The device identifier.
		/// </value>
		public string DeviceId { get; set; }
    }
}
