/*
 * Code-behind for a page that, on each appearance, loads the signed-in user's chat history through
 * mVM and sets a shared Utility flag; list selections are cleared so rows act as taps.
 */
using System;
using DaldaRex.ViewModel;
using DaldaRex.CommonHelper;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;

namespace DaldaRex.Views
{
    public partial class MyMessagesView : ContentPage
    {
        #region ================================== Define Constructors And Industrilizers =============================


        public MyMessagesView()
        {
            InitializeComponent();
        }
        #endregion

        #region ========================================== Enum And Get Set Propeties ==================================
        protected override void OnAppearing()
        {
            // A null result here would throw when Id is read below.
            var SignInUserDetail = mVM.signInRepository.GetSignInDetail();
            mVM.GetChatHistory(SignInUserDetail.Id);
            Utility.IsAppereMessageScreen = true;
        }

        private void LvChatHistory_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below fires this handler again with null; returning early ends
            // that second call.
            if (e.SelectedItem == null)
                return;
            (sender as ListView).SelectedItem = null;
        }
        #endregion


    }
}
