/*
 * Full user profile returned by the server, with each field mapped to a camel-case JSON key and
 * the status in a nested Responses object.
 */
using System;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class UserResponse
    {
        [JsonProperty(PropertyName = "mobUserId")]
        public string MobUserId { get; set; }

        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Not nullable: a missing key leaves DateTime.MinValue, and a JSON null makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty(PropertyName = "dob")]
        public DateTime Dob { get; set; }

        [JsonProperty(PropertyName = "gender")]
        public string Gender { get; set; }

        [JsonProperty(PropertyName = "phoneNo")]
        public string PhoneNo { get; set; }

        [JsonProperty(PropertyName = "address")]
        public string Address { get; set; }

        [JsonProperty(PropertyName = "profileImg")]
        public string ProfileImg { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Nullable, unlike Dob, so a null or missing date stays null.
        /// </summary>
        [JsonProperty(PropertyName = "modifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        [JsonProperty(PropertyName = "createdOn")]
        public DateTime? CreatedOn { get; set; }

        [JsonProperty(PropertyName = "profileType")]
        public string ProfileType { get; set; }

        /// <summary>
        /// Nullable int, so a value that was not sent reads as null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "disabled")]
        public int? Disabled { get; set; }

        [JsonProperty(PropertyName = "zipCode")]
        public string ZipCode { get; set; }

        [JsonProperty(PropertyName = "responses")]
        public Responses Responses { get; set; }
    }
}
