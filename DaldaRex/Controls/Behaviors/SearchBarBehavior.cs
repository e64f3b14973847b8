/*
 * Runs the SearchBar's SearchCommand on every text change, so results update without pressing
 * search. Nothing runs when no command is set.
 */
using Xamarin.Forms;

namespace DaldaRex.Controls.Behaviors
{
    public class SearchBarBehavior : Behavior<SearchBar>
    {
        #region Methods
        protected override void OnAttachedTo(SearchBar bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += Bindable_TextChanged;
        }

        protected override void OnDetachingFrom(SearchBar bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= Bindable_TextChanged;
        }
        #endregion

        #region Events
        private void Bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchBar toBeSearched = sender as SearchBar;
            // The new text is passed as the command parameter; CanExecute is not consulted.
            toBeSearched.SearchCommand?.Execute(e.NewTextValue);
        }
        #endregion
    }
}
