/*
 * Opens the system picker for any image type and returns a task that stays pending until
 * MainActivity completes it. The completion source lives on MainActivity.Instance, so only the
 * most recent request can be completed.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(PhotoPickerService))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of IPhotoPickerService: opens the gallery; MainActivity.OnActivityResult completes
    /// the returned task.
    /// </summary>
    public class PhotoPickerService : IPhotoPickerService
    {
        Task<Stream> IPhotoPickerService.GetImageStreamAsync()
        {
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType("image/*");
            // The source has to be in place before the picker starts, because the result path
            // completes whatever source is set at that time.
            MainActivity.Instance.PickImageTaskCompletionSource = new TaskCompletionSource<Stream>();
            MainActivity.Instance.StartActivityForResult(intent, MainActivity.PickImageId);
            return MainActivity.Instance.PickImageTaskCompletionSource.Task;
        }
    }
}
