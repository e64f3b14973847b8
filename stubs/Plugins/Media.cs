// Stand-in for Plugin.Media on a device that has no camera.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }
    public enum CameraDevice { Rear, Front }

    public class StoreCameraMediaOptions
    {
        public int CompressionQuality { get; set; }
        public int CustomPhotoSize { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public int? MaxWidthHeight { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class MediaFile
    {
        /// <summary>
        /// Throws where Plugin.Media returns the photo's stream.
        /// </summary>
        public Stream GetStream() => throw new NotSupportedException();
    }

    public class Media
    {
        public bool IsCameraAvailable => false;
        public bool IsTakePhotoSupported => false;
        /// <summary>
        /// Gives null, as Plugin.Media does for a cancelled photo.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult<MediaFile>(null);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static Media.Abstractions.Media Current { get; } = new Media.Abstractions.Media();
    }
}
