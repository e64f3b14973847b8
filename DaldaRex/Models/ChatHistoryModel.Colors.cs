/*
 * Adds a private colour field to the partial ChatHistoryModel class.
 */
using Xamarin.Forms;

namespace DaldaRex.Models
{
	public partial class ChatHistoryModel
	{
		private Color chatTextColor;
	}
}
