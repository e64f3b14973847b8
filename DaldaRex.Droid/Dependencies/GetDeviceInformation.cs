using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(GetDeviceInformation))]
namespace DaldaRex.Droid.Dependencies
{
    /// <summary>
    /// Android side of IGetDeviceInformation: raises GetDeviceInformationEvent, on which MainActivity
    /// copies the saved values into Utility before this returns.
    /// </summary>
    public class GetDeviceInformation : IGetDeviceInformation
    {
        public delegate void GetDeviceInformationDelegate();

        public static event GetDeviceInformationDelegate GetDeviceInformationEvent;

        void IGetDeviceInformation.GetDeviceInformation()
        {
            GetDeviceInformationEvent?.Invoke();
        }
    }
}
