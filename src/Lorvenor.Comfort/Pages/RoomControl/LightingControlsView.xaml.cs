/*
 * Snaps the intensity slider to whole multiples of StepValue whenever it moves, and binds the view
 * to the lighting view model taken from the app locator.
 */
using System;

using Lorvenor.Comfort.ViewModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages.RoomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LightingControlsView : ContentView
    {
        private readonly double StepValue = 1;

        public LightingControlsView()
        {
            InitializeComponent();

            intensitySlider.ValueChanged += OnSliderValueChanged;

            BindingContext = App.Locator.LightingControlsViewModel;
        }

        public void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // With StepValue 1, a drag to 3.6 gives 4, and 2.5 gives 2 because Math.Round rounds
            // halves to even. Setting Value raises ValueChanged once more, but the value is
            // already a multiple by then, so it stops changing.
            double newStep = Math.Round(e.NewValue / StepValue);
            intensitySlider.Value = newStep * StepValue;
        }
    }
}
