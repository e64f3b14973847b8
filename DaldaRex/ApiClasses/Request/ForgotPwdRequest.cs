/*
 * Request body for password recovery, holding an email address and an OTP.
 */
namespace DaldaRex.ApiClasses.Request
{
	public class ForgotPwdRequest
	{
		public string EmailId { get; set; }
        public string OTP { get; set; }
    }
}
