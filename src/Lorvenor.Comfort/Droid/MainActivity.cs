/*
 * Android entry point: OnCreate sets the tab and toolbar layouts, runs the base activity setup,
 * and initializes the current-activity plugin and Xamarin.Forms with this activity. It then
 * registers the Android implementations of the device, settings, authenticator and alert
 * interfaces, and loads App.
 */
using Android.App;
using Android.OS;
using Lorvenor.Comfort.Droid.Services;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Lorvenor.Comfort.Droid
{
    /// <summary>
    /// The app's start on Android: hands the platform services to Xamarin.Forms'
    /// DependencyService before App reads them.
    /// </summary>
    [Activity(Label = "Comfort", Icon = "@mipmap/icon", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            // Must run before LoadApplication, because Xamarin.Forms pages cannot be built until
            // Forms is initialized.
            Forms.Init(this, savedInstanceState);

            DependencyService.Register<IDeviceService, DeviceService>();
            DependencyService.Register<ISettingsService, SettingsService>();
            DependencyService.Register<IAuthenticator, Authenticator>();
            DependencyService.Register<IAlertService, AlertService>();

            LoadApplication(new App());
        }
    }
}
