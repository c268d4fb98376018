/*
 * Builds the application root: it registers navigation, page keys, repositories and platform
 * services in the SimpleIoc container, then wraps MainPage in a coloured NavigationPage and hands
 * that page to the navigation service. Registration has to run before the container is asked for
 * INavigationService. Four services (device, settings, authenticator, alert) come from
 * Xamarin.Forms DependencyService and are registered as factories that return the one instance
 * fetched at startup. The remaining services are registered by concrete type. The static Locator
 * is created on first access.
 */
namespace Lorvenor.Comfort
{
    using Lorvenor.Comfort.Interfaces;
    using Lorvenor.Comfort.Pages;
    using Lorvenor.Comfort.Repositories;
    using Lorvenor.Comfort.Services;
    using GalaSoft.MvvmLight.Ioc;
    using GalaSoft.MvvmLight.Views;
    using System;
    using Xamarin.Forms;

    public class App : Application
    {
        //bridge between xaml and viewmodels
        private static ViewModelLocator locator;

        public App()
        {
            // Must run before the lookup below, because that lookup depends on the
            // INavigationService registration made here.
            InitViewModels();

            // The as-cast gives null if the registered implementation is not NavigationService,
            // and the null-conditional call below then skips Initialize.
            var navigationService = SimpleIoc.Default.GetInstance<INavigationService>() as NavigationService;
            var navigationPage = new NavigationPage(new MainPage())
            {
                BarBackgroundColor = Color.FromHex("#225A9B"),
                BarTextColor = Color.White
            };

            // Gives the navigation service the NavigationPage that later NavigateTo calls work
            // against.
            navigationService?.Initialize(navigationPage);

            MainPage = navigationPage;

        }

        /// <summary>
        /// Created on first read and reused after that. Its constructor registers the view models
        /// and sets up the service locator.
        /// </summary>
        public static ViewModelLocator Locator => locator ?? (locator = new ViewModelLocator());

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        /// <summary>
        /// Each registration is guarded by IsRegistered, so constructing App a second time leaves
        /// existing registrations in place instead of registering a type twice.
        /// </summary>
        private void InitViewModels()
        {
            //setup navigation
            if (!SimpleIoc.Default.IsRegistered<INavigationService>())
            {
                SimpleIoc.Default.Register<INavigationService, NavigationService>();

                // Resolving the service here lets the page keys be configured before any code
                // navigates.
                var navigationService = SimpleIoc.Default.GetService(typeof(INavigationService)) as NavigationService;

                if (navigationService != null)
                {
                    // The three keys match the page type names, so NavigateTo can use the same
                    // nameof strings.
                    try
                    {
                        navigationService.Configure(nameof(MainPage), typeof(MainPage));
                        navigationService.Configure(nameof(RoomControlPage), typeof(RoomControlPage));
                        navigationService.Configure(nameof(LogPage), typeof(LogPage));
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }

            //always take interface over 'concrete' instances
            if (!SimpleIoc.Default.IsRegistered<IDeviceService>())
            {
                // Get runs once here, and the factory closes over its result, so every resolution
                // returns that same object.
                var deviceService = DependencyService.Get<IDeviceService>();
                SimpleIoc.Default.Register<IDeviceService>(() => { return deviceService; });
            }

            if (!SimpleIoc.Default.IsRegistered<IRoomRepository>())
            {
                SimpleIoc.Default.Register<IRoomRepository, RoomRepository>();
            }

            if (!SimpleIoc.Default.IsRegistered<IUserRepository>())
            {
                SimpleIoc.Default.Register<IUserRepository, UserRepository>();
            }

            if (!SimpleIoc.Default.IsRegistered<IUuidRepository>())
            {
                SimpleIoc.Default.Register<IUuidRepository, UuidRepository>();
            }

            if (!SimpleIoc.Default.IsRegistered<IBluetoothService>())
            {
                SimpleIoc.Default.Register<IBluetoothService, BluetoothService>();
            }

            if (!SimpleIoc.Default.IsRegistered<ILogRepository>())
            {
                SimpleIoc.Default.Register<ILogRepository, LogRepository>();
            }

            if (!SimpleIoc.Default.IsRegistered<ISettingsService>())
            {
                var settingsService = DependencyService.Get<ISettingsService>();
                SimpleIoc.Default.Register<ISettingsService>(() => { return settingsService; });
            }
            if (!SimpleIoc.Default.IsRegistered<IAuthenticator>())
            {
                var auth = DependencyService.Get<IAuthenticator>();
                SimpleIoc.Default.Register<IAuthenticator>(() => { return auth; });
            }
            if (!SimpleIoc.Default.IsRegistered<IAlertService>())
            {
                var dialogService = DependencyService.Get<IAlertService>();
                SimpleIoc.Default.Register<IAlertService>(() => dialogService);
            }
        }
    }
}
