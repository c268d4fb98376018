/*
 * Common base for the view models: it holds the alert service, an initiated flag and a notifying
 * success flag, a no-op Initialize for subclasses to override, and a helper that focuses a Picker
 * passed as a command parameter.
 */
namespace Lorvenor.Comfort.ViewModel
{
    using System.Threading.Tasks;
    using GalaSoft.MvvmLight;
    using Services;
    using Xamarin.Forms;

    public abstract class BaseViewModel : ViewModelBase
    {
        private bool initializationSuccessful;


        public IAlertService AlertService { get; }

        /// <summary>
        /// Raises no change notification. MainViewModel uses it to let Initialize run only once.
        /// </summary>
        public bool InitializationInitiated { get; set; } = false;

        public bool InitializationSuccessful
        {
            get => initializationSuccessful;
            set
            {
                initializationSuccessful = value;
                RaisePropertyChanged(nameof(InitializationSuccessful));
            }
        }

        protected BaseViewModel(IAlertService alertService)
        {
            AlertService = alertService;
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        protected void FocusOnPicker(object obj)
        {
            // A parameter that is not a Picker throws InvalidCastException, and a null parameter
            // throws at Focus.
            var picker = (Picker)obj;
            picker.Focus();
        }
    }
}
