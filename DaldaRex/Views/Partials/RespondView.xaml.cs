/*
 * Shows a MessageRespond by making it the BindingContext that the view's XAML bindings read from.
 */
using DaldaRex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views.Partials
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RespondView : ContentView
	{
		public RespondView(MessageRespond messageRespond)
		{
			InitializeComponent();
			BindingContext = messageRespond;
		}
	}
}
