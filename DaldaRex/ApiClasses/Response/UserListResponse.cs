/*
 * User list reply; the list binds to "usersModel", the same key SearchUserResponse uses, but here
 * it holds UserListModel items.
 */
using System.Collections.Generic;
using DaldaRex.Models;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class UserListResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        [JsonProperty(PropertyName = "usersModel")]
        public List<UserListModel> UsersModel { get; set; }
    }
}
