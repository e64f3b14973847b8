using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(SaveDeviceInformation))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of ISaveDeviceInformation: raises UpdateDeviceInformationEvent, on which
    /// MainActivity keeps the values in the preferences.
    /// </summary>
    public class SaveDeviceInformation : ISaveDeviceInformation
    {
        public delegate void UpdateDeviceInformationDelegate(string deviceType, string fCMToken);

        public static event UpdateDeviceInformationDelegate UpdateDeviceInformationEvent;

        void ISaveDeviceInformation.SaveDeviceInformation(string deviceType, string FCMToken)
        {
            UpdateDeviceInformationEvent?.Invoke(deviceType, FCMToken);
        }
    }
}
