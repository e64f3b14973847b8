using Xamarin.Forms;

namespace DaldaRex.Controls.Effect
{
    public class ShowHidePassEffect:RoutingEffect
    {
        /// <summary>
        /// Resolves to the platform effect registered as "Xamarin.ShowHidePassEffect".
        /// </summary>
        public ShowHidePassEffect ():base("Xamarin.ShowHidePassEffect")
        {

        }

        public string EntryText { get; set; }

    }
}
