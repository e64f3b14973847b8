/*
 * Sign-in request body holding user id, password and device id.
 */
namespace DaldaRex.ApiClasses.Request
{
	public class LoginRequest
	{
		public string UserId { get; set; }
		public string Password { get; set; }
		public string DeviceId { get; set; }
    }
}
