/*
 * Sign-in reply holding the user's profile fields, a token string and a nested Responses object;
 * the status code and message are in ResponseStatus, not at this level.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class LoginResponse
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailId { get; set; }
        public string Password { get; set; }
        public string PhoneNo { get; set; }
        public string ProfileImg { get; set; }
        public string Token { get; set; }
        [JsonProperty(PropertyName = "responseStatus")]
        public Responses ResponseStatus { get; set; }
    }
}
