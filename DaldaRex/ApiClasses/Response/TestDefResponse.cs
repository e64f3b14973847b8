/*
 * One test definition with its ids, name, code and logo, bound by property name without
 * attributes.
 */
namespace DaldaRex.ApiClasses.Response
{
    public class TestDefResponse
    {
        public int Id { get; set; }
        public int SubCatId { get; set; }
        public string TestName { get; set; }
        public string TestCode { get; set; }
        public string LogoName { get; set; }
    }
}
