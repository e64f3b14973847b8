// Stand-in for ImageCircle's CircleImage: a plain Forms Image.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}
