/*
 * Contract that stores a device type together with an FCM token.
 */
namespace DaldaRex.CommonHelper
{
    public interface ISaveDeviceInformation
    {
        void SaveDeviceInformation(string deviceType,string FCMToken);
    }
}
