/*
 * Picks the first page from a stored login flag, then at start runs App Center and asks the server
 * for the newest app version for this platform, replacing the whole UI with an update page when
 * the installed app is behind. Resume re-establishes the SignalR hub connection. Version-check
 * failures go to Utility.GlobalError and leave the current page in place.
 */
using System;
using DaldaRex.ApiClasses.Concreate;
using DaldaRex.CommonHelper;
using DaldaRex.Resources;
using DaldaRex.Services;
using DaldaRex.Views;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DaldaRex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// Singleton client, set in the constructor and used by GetDeviceVersion for the version
        /// request.
        /// </summary>
        ServiceApi serviceApi;
        string versionNumber = string.Empty, buildNumber = string.Empty, androidBuildNo = string.Empty;
        public App()
        {
            InitializeComponent();

            serviceApi = ServiceApi.Instance;

            // Only a stored flag that converts to true opens the menu; a missing or false flag
            // shows login, and a value Convert.ToBoolean cannot read throws here.
            if (Application.Current.Properties.ContainsKey(Resource.ISLOGIN))
            {

                if (Convert.ToBoolean(Application.Current.Properties[Resource.ISLOGIN]))
                {
                    MainPage = new MenuMaster();
                }
                else
                {
                    MainPage = new LoginView();
                }
            }
            else
            {
                MainPage = new LoginView();
            }

        }
        public static void HomeNavigation()
        {
            Utility.InitMenuMaster();
        }

        /// <summary>
        /// Pops a modal from whatever page is currently MainPage, so it only works while that page
        /// has a modal pushed.
        /// </summary>
        public static System.Threading.Tasks.Task BackNavigation() => Current.MainPage.Navigation.PopModalAsync();

        public async System.Threading.Tasks.Task GetDeviceVersion()
        {
            try
            {
                string platform = string.Empty;
                // On any other platform the name stays empty, so the request goes to the bare
                // endpoint and the build check below falls to its default case.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        platform = Resource.Android;
                        break;
                    case Device.iOS:
                        platform = Resource.iOS;
                        break;
                }
                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(0.2));
                var finalUrl = ApiURL.GetAndroidiOSVersion + platform;
                var response = await serviceApi.GetRequest(finalUrl, false, string.Empty);
                // A null response or a non-success code ends the check with no redirect.
                if (response != null)
                {
                    var data = JsonConvert.DeserializeObject<DaldaRex.ApiClasses.Response.DeviceVersionResponse>(response);
                    if (data.ResponseCode == Resource.SUCCESS_CODE)
                    {

                        versionNumber = DependencyService.Get<IAppVersionAndBuild>().GetVersionNumber();
                        buildNumber = DependencyService.Get<IAppVersionAndBuild>().GetBuildNumber();
                        // Versions compare part by part (1.10 is above 1.9), build numbers as
                        // invariant decimals; other text throws and ends in GlobalError with no
                        // redirect. A newer version redirects whatever the build number is.
                        if (Version.Parse(data.DeviceVersion.VersionNumber) > Version.Parse(versionNumber))
                        {
                            NavigateDeviceVersion(data.DeviceVersion.AppUrl);
                        }
                        else
                        {
                            switch (Device.RuntimePlatform)
                            {
                                case Device.Android:
                                    // Android compares build numbers numerically, so server "12"
                                    // and device "12.0" are equal and do not redirect.
                                    if (decimal.Parse(data.DeviceVersion.BuildNumber, System.Globalization.CultureInfo.InvariantCulture)
                                        > decimal.Parse(buildNumber, System.Globalization.CultureInfo.InvariantCulture))
                                    {
                                        NavigateDeviceVersion(data.DeviceVersion.AppUrl);
                                    }
                                    break;
                                case Device.iOS:
                                    // iOS compares build text exactly, so any difference
                                    // redirects, including a lower server build or "12" against
                                    // "12.0".
                                    if (data.DeviceVersion.BuildNumber != buildNumber)
                                    {
                                        NavigateDeviceVersion(data.DeviceVersion.AppUrl);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        void NavigateDeviceVersion(string url)
        {
            try
            {
                // Setting MainPage discards the existing navigation stack, so the user cannot
                // navigate back from the update page.
                Current.MainPage = new DeviceVersionView(url);
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }
        protected override void OnStart()
        {
            Microsoft.AppCenter.AppCenter.Start(Resource.ANDROIDAPPCENTERID +

                               Resource.IOSAPPCENTERID,
                                typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));
            // Called without await, so OnStart returns before the version check finishes and the
            // redirect may arrive after the first page is shown.
            GetDeviceVersion();
        }

        protected override void OnSleep()
        {
            
        }

        protected override void OnResume()
        {

            // A connection that exists but is not Connected is reopened through Utility; an absent
            // one is created by Start; a connected one is left alone.
            if (SignalRService.hubConnection != null)
            {
                if (SignalRService.hubConnection.State !=
                    Microsoft.AspNetCore.SignalR.Client.HubConnectionState.Connected)
                {
                    Utility.OpenSingalRConnection();
                }
            }
            else
            {
                SignalRService.Start();
            }
        }
    }
}
