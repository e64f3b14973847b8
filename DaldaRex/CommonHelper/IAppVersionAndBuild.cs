/*
 * Contract that returns the app's version and build numbers as strings.
 */
namespace DaldaRex.CommonHelper
{
    public interface IAppVersionAndBuild
    {
        string GetVersionNumber();
        string GetBuildNumber();
    }
}
