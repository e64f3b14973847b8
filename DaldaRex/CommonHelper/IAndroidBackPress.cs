/*
 * Contract that lets shared code ask the platform to close the app.
 */
namespace DaldaRex.CommonHelper
{
	public interface IAndroidBackPress
	{
		void CloseApp();
    }
}
