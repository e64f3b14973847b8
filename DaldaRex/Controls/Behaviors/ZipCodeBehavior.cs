/*
 * Keeps an Entry's text within MaxLength characters by cutting off its last character whenever a
 * change makes it too long.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace DaldaRex.Controls.Behaviors
{
    public class ZipCodeBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }
        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnEntryTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.TextChanged -= OnEntryTextChanged;
        }

        void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry) sender;

            if (entry.Text.Length > MaxLength)
            {
                var oldVal = entry.Text;
                // Each pass removes one character, and setting Text raises TextChanged again, so a
                // long paste is trimmed one character per pass until it fits. With MaxLength left
                // at 0, all text is removed.
                oldVal = oldVal.Remove(oldVal.Length - 1);
                entry.Text = oldVal;
            }
           
        }
    }

}
