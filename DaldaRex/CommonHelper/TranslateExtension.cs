/*
 * XAML markup extension that turns a resource key into localized text. Text is the content
 * property, and ProvideValue looks it up in the DaldaRex.Resources.Resource table for the current
 * culture. A null key, a missing key or a failed lookup all yield null.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex.CommonHelper
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        const string ResourceId = "DaldaRex.Resources.Resource";
        public string Text { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                if (Text == null)
                {
                    return null;
                }

                // A new ResourceManager is built for each lookup; if the base name does not match
                // an embedded resource, GetString throws and the catch below handles it.
                ResourceManager resourceManager = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);

                var translation = resourceManager.GetString(Text, CultureInfo.CurrentCulture);
                return translation;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
    }
}
