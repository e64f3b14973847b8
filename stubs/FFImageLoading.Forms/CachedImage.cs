// Stand-in for FFImageLoading's CachedImage: a plain Forms Image that keeps its transformations.
using System.Collections.Generic;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public List<object> Transformations { get; } = new List<object>();
    }
}
