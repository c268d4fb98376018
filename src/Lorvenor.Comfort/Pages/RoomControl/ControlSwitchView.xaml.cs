/*
 * Builds this XAML view and binds it to the view model that the app's locator supplies.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages.RoomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControlSwitchView : ContentView
    {
        public ControlSwitchView()
        {
            InitializeComponent ();

            // Set after InitializeComponent, so the XAML-built child controls exist and inherit
            // this binding context.
            this.BindingContext = App.Locator.ControlSwitchViewModel;
        }
    }
}
