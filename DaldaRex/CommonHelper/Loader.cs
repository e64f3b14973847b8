/*
 * Turns a caller's AbsoluteLayout into a hidden, screen-sized, half-transparent gray overlay with
 * a centred, spinning ActivityIndicator, and returns that same instance. The screen size comes
 * from ScreenHeightWidth, so those values must be set first or the overlay requests 0 by 0. The
 * caller shows the overlay later by setting IsVisible.
 */
using DaldaRex.Resources;
using Xamarin.Forms;


namespace DaldaRex.CommonHelper
{
    public class Loader
    {
        public AbsoluteLayout GetLoader(AbsoluteLayout overlay)
        {
            try
            {
                ActivityIndicator overlayActivityIndicator = new ActivityIndicator
                {
                    IsRunning = true,
                    IsVisible = true,
                    Color = Color.FromHex(Resource.ACCENT_COLOR)
                };

                // Only iOS changes the indicator's scale: tablets get 2.0 and phones 3.0, while
                // other idioms and platforms keep the default of 1.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    switch (Device.Idiom) /*Use to differentiate between Tablet,Phone, etc*/
                    {
                        case TargetIdiom.Tablet:
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                overlayActivityIndicator.Scale = 2.0;
                            }
                            else
                            {
                                overlayActivityIndicator.Scale = 1.0;
                            }
                            break;

                        case TargetIdiom.Phone:
                            overlayActivityIndicator.Scale = 3.0;
                            break;
                    }
                }

                // PositionProportional with 0.5, 0.5 centres each element in its AbsoluteLayout
                // parent, and AutoSize lets WidthRequest and HeightRequest decide the size.
                AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                AbsoluteLayout.SetLayoutFlags(overlayActivityIndicator, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(overlayActivityIndicator, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

                // Each call adds another indicator, so reusing one overlay stacks spinners.
                overlay.Children.Add(overlayActivityIndicator);

                overlay.IsVisible = false;

                overlay.WidthRequest = ScreenHeightWidth.ScreenWidth;

                overlay.HeightRequest = ScreenHeightWidth.ScreenHeight;

                overlay.BackgroundColor = Color.Gray;

                // Opacity also applies to children, so the indicator draws at half strength too.
                overlay.Opacity = 0.5;

                return overlay;
            }
            catch (System.Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
    }
}
