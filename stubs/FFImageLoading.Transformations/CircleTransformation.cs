// Stand-in for FFImageLoading's circle transformation (no pixel work on this device).
namespace FFImageLoading.Transformations
{
    public class CircleTransformation
    {
    }
}
