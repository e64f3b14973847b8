using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(TwitterShare))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of ITwitterShare: sends the text and link to the named app, or says in a toast that
    /// it is not installed.
    /// </summary>
    public class TwitterShare : ITwitterShare
    {
        Task<string> ITwitterShare.ShareContentOnSocialSites(string packageName, string spreadText, Uri uri)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType(Constants.SetTypeText);
            intent.PutExtra(Intent.ExtraText, spreadText + " " + uri);
            intent.SetPackage(packageName);
            try
            {
                MainActivity.Instance.StartActivity(intent);
                return Task.FromResult(string.Empty);
            }
            catch (ActivityNotFoundException)
            {
                Toast.MakeText(Application.Context, Constants.ApplicationNotInstalledText, ToastLength.Long).Show();
                return Task.FromResult(Constants.ApplicationNotInstalledText);
            }
        }
    }
}
