/*
 * Device controls: switch Bluetooth on or off, check location status and open location settings.
 */
namespace Lorvenor.Comfort.Services
{
	public interface ISettingsService
	{
		void EnableBluetooth();
		void DisableBluetooth();
        bool LocationIsEnabled();
		void RedirectToLocationSettings();
	}
}
