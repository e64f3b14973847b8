using MvvmHelpers;
using DaldaRex.Core.ViewModels;
using DaldaRex.Models;
using DaldaRex.Services;
using DaldaRex.Views.Misc_sw;
using Plugin.FacebookClient;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using static DaldaRex.Services.Datahandler;
using DaldaRex.Views;

namespace DaldaRex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavsUpdateView: ContentPage
    {
        FavsUpdateVM _vm;
    }
}
