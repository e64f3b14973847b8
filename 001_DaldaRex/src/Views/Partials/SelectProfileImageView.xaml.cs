using DaldaRex.Models;
using DaldaRex.ApiClasses.Response;
using Xamarin.Forms;

namespace DaldaRex.Views.Partials
{
    // PLACEHOLDER: filled in by its issue.
    public partial class SelectProfileImageView : ContentView
    {
        public static readonly BindableProperty ShowMenuProperty = BindableProperty.Create(nameof(ShowMenu), typeof(bool), typeof(SelectProfileImageView));
        public bool ShowMenu { get { return (bool)GetValue(ShowMenuProperty); } set { SetValue(ShowMenuProperty, value); } }
    }
}
