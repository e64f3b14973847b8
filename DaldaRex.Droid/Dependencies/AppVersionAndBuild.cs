/*
 * Reports the installed app's version name and version code to shared code through the
 * Xamarin.Forms dependency service, asking the package manager for the package info again on each
 * call.
 */
using Android.App;
using Android.Content.PM;
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(AppVersionAndBuild))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of IAppVersionAndBuild: the package's versionName and versionCode.
    /// </summary>
    public class AppVersionAndBuild : IAppVersionAndBuild
    {
        static PackageInfo PackageInfo => Application.Context.PackageManager.GetPackageInfo(Application.Context.PackageName, 0);

        string IAppVersionAndBuild.GetVersionNumber()
        {
            return PackageInfo.VersionName;
        }

        string IAppVersionAndBuild.GetBuildNumber()
        {
            // VersionCode is a number, so it is returned as its decimal text.
            return PackageInfo.VersionCode.ToString();
        }
    }
}
