/*
 * Registers the view models in SimpleIoc and makes that container the CommonServiceLocator
 * provider. Each property resolves through ServiceLocator.Current. Because SimpleIoc registrations
 * default to a single cached instance, repeated reads return the same view model. App.Locator
 * creates the locator once, and that run performs these registrations.
 */
namespace Lorvenor.Comfort
{
    using CommonServiceLocator;
    using GalaSoft.MvvmLight.Ioc;
    using ViewModel;
    using ViewModel.RoomControl;

    public class ViewModelLocator
    {
        public ViewModelLocator()
        {
            // Must come before any property read, since ServiceLocator.Current needs a provider to
            // resolve anything.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // Unlike the service registrations in App, these are not guarded by IsRegistered.
            SimpleIoc.Default.Register<MainViewModel>();
            SimpleIoc.Default.Register<RoomControlViewModel>();
            SimpleIoc.Default.Register<LogPageViewModel>();
            SimpleIoc.Default.Register<ControlSwitchViewModel>();
            SimpleIoc.Default.Register<LightingControlsViewModel>();
            SimpleIoc.Default.Register<HeatingControlsViewModel>();
        }


        public MainViewModel MainViewModel => ServiceLocator.Current.GetInstance<MainViewModel>();

        public RoomControlViewModel RoomControlViewModel => ServiceLocator.Current.GetInstance<RoomControlViewModel>();

        public LogPageViewModel LogPageViewModel => ServiceLocator.Current.GetInstance<LogPageViewModel>();

        public ControlSwitchViewModel ControlSwitchViewModel => ServiceLocator.Current.GetInstance<ControlSwitchViewModel>();

        public LightingControlsViewModel LightingControlsViewModel =>
            ServiceLocator.Current.GetInstance<LightingControlsViewModel>();

        public HeatingControlsViewModel HeatingControlsViewModel =>
            ServiceLocator.Current.GetInstance<HeatingControlsViewModel>();

        public static void Cleanup()
        {
        }
    }
}
