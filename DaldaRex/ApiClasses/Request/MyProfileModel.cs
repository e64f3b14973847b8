/*
 * Profile record exchanged with the profile endpoints, mixing string fields with dates. Dob is a
 * non-nullable DateTime, so an unset Dob stays at DateTime.MinValue. CreatedOn and ModifiedOn are
 * nullable and stay null when they are not set.
 */
using System;

namespace DaldaRex.ApiClasses.Request
{
    public class MyProfileModel
    {
        public string MobUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime Dob { get; set; }
        public string Gender { get; set; }
        public string EmailId { get; set; }
        public string PhoneNo { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string ProfileImg { get; set; }
        public string ProfileType { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
