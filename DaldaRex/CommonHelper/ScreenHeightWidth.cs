/*
 * Process-wide screen size as ints, 0 until assigned; Loader reads it.
 */
namespace DaldaRex.CommonHelper
{
    public static class ScreenHeightWidth
    {
        public static int ScreenWidth { get; set; }
        public static int ScreenHeight { get; set; }
    }
}
