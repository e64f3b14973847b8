/*
 * Contract for collecting device information. The method returns nothing, so any result must leave
 * through side effects.
 */
namespace DaldaRex.CommonHelper
{
    public interface IGetDeviceInformation
    {
        void GetDeviceInformation();
    }
}
