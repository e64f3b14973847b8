/*
 * Status reply with one UserChatProfileModel in the lower-case property userChatProfile.
 */
using DaldaRex.Models;

namespace DaldaRex.ApiClasses.Response
{
    public class UserChatProResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public UserChatProfileModel userChatProfile { get; set; }
    }
}
