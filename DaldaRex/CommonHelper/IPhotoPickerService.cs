/*
 * Contract for picking an image asynchronously and returning its content as a Stream.
 */
using System.IO;
using System.Threading.Tasks;

namespace DaldaRex.CommonHelper
{
    public  interface  IPhotoPickerService
    {
        Task<Stream> GetImageStreamAsync();
    }
}
