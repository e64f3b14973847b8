/*
 * Adds private name and message background colour fields to MessageModel.
 */
using Xamarin.Forms;

namespace DaldaRex.Models
{
	public partial class MessageModel
	{
		private Color namecolor;
		private Color messagebackgroundcolor;
	}
}
