/*
 * Page for one discussion title. It makes its own MyDiscussionViewModel from the title, binds to
 * it, and keeps that view model's hub subscription only while the page is on screen.
 */
using DaldaRex.Models;
using DaldaRex.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyDiscussionView : ContentPage
    {
        MyDiscussionViewModel viewModel;
        public MyDiscussionView(DiscussionTitleModel title)
        {
            InitializeComponent();
            // The view model is bound only after InitializeComponent, so the XAML bindings resolve
            // once this line sets the context.
            BindingContext = viewModel = new MyDiscussionViewModel(title);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.SubscribeHub();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            viewModel.UnsubscribeHub();
        }

        /// <summary>
        /// Clearing the selection raises the event again with null, and that call returns early.
        /// </summary>
        private void DiscussionList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem == null)
                return;
            ((ListView)sender).SelectedItem = null;
        }
    }
}
