/*
 * An Editor subclass that adds no behaviour, only a separate type.
 */
using Xamarin.Forms;

namespace DaldaRex.Controls
{
    public class CustomEditor : Editor
    {
    }
}
