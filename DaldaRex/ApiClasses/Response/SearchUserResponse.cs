/*
 * Search result types: SearchUserResponse holds status strings and a list of SearchUser rows under
 * "usersModel", and each row has an id, names, a picture string and a FavEnable number that
 * defaults to 0.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class SearchUser
    {
        public string MobUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfileImg { get; set; }
        public int FavEnable { get; set; }
    }

    public class SearchUserResponse
    {
        [JsonProperty(PropertyName = "responseCode")]
        public string ResponseCode { get; set; }
        [JsonProperty(PropertyName = "responseMessage")]
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "usersModel")]
        public List<SearchUser> UsersModel { get; set; }
    }
}
