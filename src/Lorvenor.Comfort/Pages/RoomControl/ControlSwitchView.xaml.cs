using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages.RoomControl
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ControlSwitchView : global::Xamarin.Forms.ContentView
    {
        /// <summary>
        /// Builds the lighting/heating switch; the XAML buttons bind to this view model's
        /// SwitchControlsCommand and Active* flags.
        /// </summary>
        public ControlSwitchView()
        {
            InitializeComponent ();

            // Every instance binds to the same locator view model, so all switches share one
            // state.
            this.BindingContext = App.Locator.ControlSwitchViewModel;
        }
    }
}
