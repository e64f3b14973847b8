/*
 * Adds a bindable Url string to WebView, with a default of null, so a URL can be set through data
 * binding. The property only stores the value.
 */
using Xamarin.Forms;

namespace DaldaRex.Controls
{
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(propertyName: "Url", returnType: typeof(string), declaringType: typeof(CustomWebView), defaultValue: default(string));


        public string Url
        {
            get
            {
                return (string)GetValue(UrlProperty);
            }
            set
            {
                SetValue(UrlProperty, value);
            }
        }
    }
}
