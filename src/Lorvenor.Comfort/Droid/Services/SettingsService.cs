/*
 * Turns the Bluetooth adapter on and off, checks whether location is on, and opens the location
 * settings screen, using the current activity for system services.
 */
using Android.Bluetooth;
using Android.Content;
using Android.Locations;
using Plugin.CurrentActivity;
using Lorvenor.Comfort.Services;

namespace Lorvenor.Comfort.Droid.Services
{
    public class SettingsService : ISettingsService
    {
        public void EnableBluetooth()
        {
            BluetoothAdapter adapter = BluetoothAdapter.DefaultAdapter;
            adapter.Enable();
        }

        public void DisableBluetooth()
        {
            BluetoothAdapter adapter = BluetoothAdapter.DefaultAdapter;
            adapter.Disable();
        }

        public bool LocationIsEnabled()
        {
            var activity = CrossCurrentActivity.Current.Activity;
            var locationManager = (LocationManager)activity.GetSystemService(Context.LocationService);

            // Only the GPS provider counts, so a device with network location on but GPS off
            // reports false.
            return locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        public void RedirectToLocationSettings()
        {
            var activity = CrossCurrentActivity.Current.Activity;
            var settingsIntent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
            // Returns as soon as the settings screen is started, without waiting for the user's
            // choice.
            activity.StartActivity(settingsIntent);
        }
    }
}
