/*
 * Tracks whether the lighting or the heating controls are active, starting with lighting. The
 * command sets the selection from its parameter. Every assignment broadcasts the old and new
 * values of both active flags through the messenger, then stores the value and raises
 * notifications for the selection and both flags.
 */
namespace Lorvenor.Comfort.ViewModel.RoomControl
{
    using System.Windows.Input;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Xamarin.Forms;

    public class ControlSwitchViewModel : ViewModelBase
    {
        private RelayCommand<ControlSwitch> switchControlsCommand;
        private ControlSwitch selectedControl;

        public ControlSwitchViewModel()
        {
            SelectedControl = ControlSwitch.Lighting;
        }

        public ICommand SwitchControlsCommand =>
            switchControlsCommand ?? (switchControlsCommand = new RelayCommand<ControlSwitch>(
                control =>
                {
                    SelectedControl = control;
                }));

        public bool ActiveLightingControls => SelectedControl == ControlSwitch.Lighting;

        public bool ActiveHeatingControls => SelectedControl == ControlSwitch.Heating;

        public ControlSwitch SelectedControl
        {
            get => selectedControl;
            set
            {
                var heating = value == ControlSwitch.Heating;
                var lighting = value == ControlSwitch.Lighting;

                // Sent before selectedControl is updated, so the flag getters still return the old
                // values. Switching from lighting to heating sends heating false to true and
                // lighting true to false.
                MessengerInstance.Send(new PropertyChangedMessage<bool>(ActiveHeatingControls, heating, nameof(ActiveHeatingControls)));
                MessengerInstance.Send(new PropertyChangedMessage<bool>(ActiveLightingControls, lighting, nameof(ActiveLightingControls)));
                // No equality check is made, so assigning the current value again still sends both
                // messages and all three notifications.
                selectedControl = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ActiveLightingControls));
                RaisePropertyChanged(nameof(ActiveHeatingControls));
            }
        }
    }
}
