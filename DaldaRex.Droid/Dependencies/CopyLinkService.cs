using Android.App;
using Android.Content;
using Android.Widget;
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;
using Java.Interop;

[assembly: Xamarin.Forms.Dependency(typeof(CopyLinkService))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of ICopyLinkService: puts the text on the clipboard and says so in a toast.
    /// </summary>
    public class CopyLinkService : ICopyLinkService
    {
        void ICopyLinkService.CopyToLink(string text)
        {
            var clipboard = Application.Context.GetSystemService(Context.ClipboardService).JavaCast<ClipboardManager>();
            clipboard.PrimaryClip = ClipData.NewPlainText("link", text);
            Toast.MakeText(Application.Context, "Link copied", ToastLength.Short).Show();
        }
    }
}
