/*
 * Decodes a picked image on a background thread, rotates it when given a positive angle, scales it
 * so its longer side is at most 100 pixels, and compresses it to JPEG at quality 80. Back on the
 * UI thread, the bytes go to Utility.GetImage and complete MainActivity's pending picker task with
 * a new stream. If decoding failed, the task is completed with null.
 */
using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.OS;
using DaldaRex.CommonHelper;

namespace DaldaRex.Droid.Helpers
{
    /// <summary>
    /// Reads a picked picture, turns it upright, shrinks it to at most 100 px and hands the JPEG to the
    /// pages and to the picker's caller.
    /// </summary>
    public class BitmapWorkerTask : AsyncTask<int, int, byte[]>
    {
        const int MaxWidthHeight = 100;
        const int Quality = 80;
        readonly ContentResolver contentResolver;
        readonly Android.Net.Uri uri;

        public BitmapWorkerTask(ContentResolver contentResolver, Android.Net.Uri uri)
        {
            this.contentResolver = contentResolver;
            this.uri = uri;
        }

        // The parameter is the rotation in degrees, or -1 when it is unknown.
        protected override byte[] RunInBackground(params int[] @params)
        {
            Bitmap bitmap;
            using (var input = contentResolver.OpenInputStream(uri))
            {
                bitmap = BitmapFactory.DecodeStream(input);
            }
            if (bitmap == null)
            {
                return null;
            }
            // Only a positive angle rotates the image, so 0 and the unknown value -1 keep the
            // decoded orientation.
            if (@params.Length > 0 && @params[0] > 0)
            {
                var matrix = new Matrix();
                matrix.PostRotate(@params[0]);
                bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
            }
            // Example: 400x300 gives 100/400 = 0.25 and is scaled to 100x75. An 80x60 image gives
            // 1.25 and keeps its size.
            var scale = (float)MaxWidthHeight / Math.Max(bitmap.Width, bitmap.Height);
            if (scale < 1)
            {
                // Math.Max keeps each side at least 1 pixel, so a 1000x5 image becomes 100x1
                // rather than 100x0.
                bitmap = Bitmap.CreateScaledBitmap(bitmap, Math.Max(1, (int)(bitmap.Width * scale)), Math.Max(1, (int)(bitmap.Height * scale)), true);
            }
            using (var output = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, Quality, output);
                return output.ToArray();
            }
        }

        protected override void OnPostExecute(byte[] result)
        {
            if (result != null)
            {
                Utility.GetImage(result);
            }
            MainActivity.Instance.PickImageTaskCompletionSource?.TrySetResult(result == null ? null : new MemoryStream(result));
        }
    }
}
