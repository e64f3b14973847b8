/*
 * Status reply that also carries a single URL string.
 */
namespace DaldaRex.ApiClasses.Response
{
    public class FacebookUriResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string URL { get; set; }
    }
}
