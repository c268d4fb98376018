/*
 * Shows a log page bound to App.Locator's log view model and initializes that model whenever the
 * page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogPage : ContentPage
    {
        public LogPage()
        {
            InitializeComponent();
            BindingContext = App.Locator.LogPageViewModel;
        }

        protected override async void OnAppearing()
        {
            // Runs on every appearance, so Initialize repeats on return.
            await App.Locator.LogPageViewModel.Initialize();
        }
    }
}
