/*
 * One favourite category. OrgSubId is nullable here, so a JSON null is accepted, whereas the int
 * in CategoriesResponse makes Json.NET throw on null.
 */
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Response
{
    public class MyFavsResponse
    {
        public int Id { get; set; }
        public int? OrgSubId { get; set; }
        public string CatName { get; set; }
        public string CatCode { get; set; }
        public string LogoName { get; set; }
        [JsonProperty(PropertyName = "responseStatus")]
        public Responses ResponseStatus { get; set; }
        public int FavEnable { get; set; }
    }
}
