/*
 * Drives the main page. Initialize checks authorization; on failure it shows an alert and signs
 * out, and otherwise it initializes the room control view model taken from the locator. The
 * commands are created on first access and toggle the menu, sign out, open the help page or
 * navigate to the log page. The drawer callbacks record whether the menu is animating, so toggles
 * made mid-transition are ignored.
 */
namespace Lorvenor.Comfort.ViewModel
{
    using Lorvenor.Comfort.Interfaces;
    using Lorvenor.Comfort.Services;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Views;
    using RoomControl;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    public class MainViewModel : BaseViewModel
    {
        private readonly IAuthenticator authenticator;
        private readonly IUserRepository userRepository;
        private INavigationService navigationService;
        private RelayCommand menuSelectedCommand;
        private RelayCommand signOutCommand;
        private RelayCommand helpCommand;
        private RelayCommand logCommand;
        private bool menuIsOpened;
        private bool menuIsInTransition;

        public MainViewModel(INavigationService navigationService, IUserRepository userRepository, IAuthenticator authenticator, IAlertService alertService) : base(alertService)
        {
            this.authenticator = authenticator;
            this.userRepository = userRepository;
            this.navigationService = navigationService;
            // Reading App.Locator creates the locator if needed, so the room control view model is
            // always resolved from the container.
            RoomControlViewModel = App.Locator.RoomControlViewModel;
        }

        public ICommand MenuSelectedCommand =>
            menuSelectedCommand ?? (menuSelectedCommand = new RelayCommand(MenuSelected));

        public ICommand SignOutCommand =>
            signOutCommand ?? (signOutCommand = new RelayCommand(SignOut));

        public ICommand HelpCommand => helpCommand ?? (helpCommand = new RelayCommand(OpenHelpUrl));

        public ICommand LogCommand => logCommand ?? (logCommand = new RelayCommand(NavigateToLog));

        public bool MenuIsOpened
        {
            get => menuIsOpened;
            set
            {
                menuIsOpened = value;
                RaisePropertyChanged();
            }
        }

        public RoomControlViewModel RoomControlViewModel { get; }

        public override async Task Initialize()
        {
            // The flag is set before any await, so a second call made during the authorization
            // check returns at once. After a failed check, InitializationSuccessful stays false
            // and later calls still return early.
            if (InitializationInitiated)
                return;
            InitializationInitiated = true;
            if (!await userRepository.GetIsAuthorized())
            {
                await AlertService.ShowMessageAsync("Not authorized", "This account is not authorized to use the application.");
                authenticator.SignOut();
                return;
            }

            // Only an authorized user reaches this point, so the room controls never load for a
            // rejected account.
            await RoomControlViewModel.Initialize();
            InitializationSuccessful = true;
        }

        public void DrawerOpened()
        {
            menuIsInTransition = false;
        }

        public void DrawerOpening()
        {
            menuIsInTransition = true;
        }

        public void DrawerClosed()
        {
            menuIsInTransition = false;
        }

        public void DrawerClosing()
        {
            menuIsInTransition = true;
        }

        private void NavigateToLog()
        {
            // Uses the page key registered with the navigation service during App startup.
            navigationService.NavigateTo(AppPages.LogPage);
        }

        private void OpenHelpUrl()
        {
            // Hands a fixed support address to the platform, which opens it outside the app.
            Device.OpenUri(new System.Uri("https://comfort-docs.example/appdocuments/support.html"));
        }

        private async void SignOut()
        {
            authenticator.SignOut();
            // Awaited only for its effect; the returned value is not used here.
            await userRepository.GetIsAuthorized();
        }

        private void MenuSelected()
        {
            // Toggles only when no drawer transition is running. For example, a tap after
            // DrawerOpening and before DrawerOpened does nothing.
            if (!menuIsInTransition)
                MenuIsOpened = !MenuIsOpened;
        }
    }
}
