/*
 * Formats a phone number as it is typed. Each text change strips the non-digits, regroups the
 * digits as "123 4" or "123 456-7890", and writes the result back into the Entry. Writing Text
 * raises TextChanged again, but that pass gets the same string back.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using DaldaRex.CommonHelper;

namespace DaldaRex.Controls.Behaviors
{
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            base.OnAttachedTo(bindable);
        }
        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            ((Entry)sender).Text = PhoneNumberFormatter(e.NewTextValue);
        }
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private string PhoneNumberFormatter(string value)
        {
            //Remove all non-digit characters
            value = new Regex(Constants.USAPHONENOEXPRESSION).Replace(value, string.Empty);

            try
            {
                // 4 to 6 digits: "12345" becomes "123 45".
                if (value.Length > 3 && (value.Length < 7))
                {
                    value = string.Format(Constants.TextPhoneNumberFormatFirstCase, value.Substring(0, 3), value.Substring(3, (value.Length - 3)));
                    return value;
                }
                else if (value.Length > 6 && (value.Length < 11))
                {
                    // 7 to 10 digits: "1234567" becomes "123 456-7".
                    value = string.Format(Constants.TextPhoneNumberFormatSecondCase, value.Substring(0, 3), value.Substring(3, 3), value.Substring(6));
                    return value;
                }
                else if (value.Length > 10)
                {
                    // Drops only the last character, so an 11th typed digit is discarded and
                    // "12345678901" becomes "123 456-7890".
                    value = value.Remove(value.Length - 1, 1);
                    value = string.Format(Constants.TextPhoneNumberFormatSecondCase, value.Substring(0, 3), value.Substring(3, 3), value.Substring(6));
                    return value;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            // Three or fewer digits come back as the bare digits, and so does the stripped value
            // when formatting throws.
            return value;
        }
    }
}
