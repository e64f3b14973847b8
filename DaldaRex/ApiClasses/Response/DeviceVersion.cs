/*
 * Version record: a numeric id plus version, build and app link strings.
 */
namespace DaldaRex.ApiClasses.Response
{
    public class DeviceVersion
    {
        public long Id { get; set; }
        public string VersionNumber { get; set; }
        public string BuildNumber { get; set; }
        public string AppUrl { get; set; }
    }
}
