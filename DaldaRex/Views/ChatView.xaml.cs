/*
 * Hosts a chat page for one user: it scrolls the message list to new messages from the view model,
 * unfocuses input on list taps, and flags app visibility in Utility while shown.
 */
using DaldaRex.CommonHelper;
using DaldaRex.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChatView : ContentPage
	{
		/// <summary>
		/// Static, so each new page overwrites the value that other code reads through the class.
		/// </summary>
		public static SearchUserModel searchUser
		{
			get;
			set;
		}
		public ChatView(DaldaRex.Models.SearchUserModel userinfo)
		{			
			searchUser = userinfo;
			InitializeComponent ();
		}
		private void ChatsViewModel_ScrollChatToEnd(MessageModel messageModel)
		{
			ChatList.ScrollTo(messageModel, ScrollToPosition.MakeVisible, false);
		}
		public void OnListTapped(object sender, ItemTappedEventArgs e)
		{
			chatInput.UnFocusEntry();
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Subscribed here and removed on disappear, so the handler is never attached twice.
			ViewModel.ChatsViewModel.ScrollChatToEnd += ChatsViewModel_ScrollChatToEnd;
			Utility.IsBackground = false;
			Utility.IsAppeare = true;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			ViewModel.ChatsViewModel.ScrollChatToEnd -= ChatsViewModel_ScrollChatToEnd;
			Utility.IsBackground = true;
			Utility.IsAppeare = false;
			Utility.UserResponseId = string.Empty;
		}

		private void ChatList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection raises this event again with a null item; this return ends
			// that second call.
			if (e.SelectedItem == null)
				return; 
			((ListView)sender).SelectedItem = null;
		}
	}
}
