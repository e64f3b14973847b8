/*
 * One category record; with no attributes, Json.NET binds each property by name regardless of
 * case, and missing numbers stay 0.
 */
namespace DaldaRex.ApiClasses.Response
{
    public class CategoriesResponse
    {
        public int Id { get; set; }
        public int OrgSubId { get; set; }
        public string CatName { get; set; }
        public string CatCode { get; set; }
        public string LogoName { get; set; }
        public int FavEnable { get; set; }
    }
}
