/*
 * Request body linking a user id to a push-notification token.
 */
namespace DaldaRex.ApiClasses.Request
{
    public class PushNotificationTokenRequest
    {
        public string UserId { get; set; }
        public string Token { get; set; }
    }
}
