// Android side of IGetDeviceInformation: raises GetDeviceInformationEvent, on which MainActivity copies the saved values into Utility before this returns.
using DaldaRex.CommonHelper;
using DaldaRex.Droid.Dependencies;

[assembly: Xamarin.Forms.Dependency(typeof(GetDeviceInformation))]
namespace DaldaRex.Droid.Dependencies
{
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
