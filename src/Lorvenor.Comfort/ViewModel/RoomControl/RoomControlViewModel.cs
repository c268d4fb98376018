/*
 * Drives the room control page: it loads rooms and their floor levels from the repository, keeps a
 * selected level and room in step, and picks a room from Bluetooth scan results delivered to
 * OnUpdate once it has subscribed to the Bluetooth service. Choosing a room broadcasts that room's
 * clusters as a ClusterListChanged message, which LightingControlsViewModel handles. Switch
 * messages from ControlSwitchViewModel show or hide the lighting and heating panels. Initialize
 * must run first, since it subscribes, fills Rooms and starts the first scan.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.BLE.Abstractions.Contracts;
using Lorvenor.Comfort.Models;
using Lorvenor.Comfort.Services;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Messages;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Cyremex.SmartBuildings.SensorClient.Models;

namespace Lorvenor.Comfort.ViewModel.RoomControl
{
    public class RoomControlViewModel : SectionViewModel, IAsyncObserver<BluetoothObservableData>
    {
        private bool showHeatingControls;
        private bool showLightingControls;

        private bool isScanning;

        private string selectedLevel;

        private IList<string> levels;

        private RelayCommand<object> pickRoomCommand;
        private RelayCommand<object> pickLevelCommand;
        private RelayCommand refreshPageCommand;
        private Room selectedRoom;

        private readonly IBluetoothService bluetoothService;
        private readonly IDeviceService deviceService;
        private readonly IRoomRepository roomRepository;

        public RoomControlViewModel(IAlertService alertService, IBluetoothService bluetoothService, IDeviceService deviceService, IRoomRepository roomRepository) : base(alertService, "Room management", "controls_dark.png", "controls.png")
        {
            this.bluetoothService = bluetoothService;
            this.deviceService = deviceService;
            this.roomRepository = roomRepository;
            InitializeDefaultValues();
            InitializeMessageHandling();
        }

        public ICommand RefreshPageCommand { get { return refreshPageCommand ?? (refreshPageCommand = new RelayCommand(async () => { await RefreshPage(); })); } }
        public ICommand PickRoomCommand { get { return pickRoomCommand ?? (pickRoomCommand = new RelayCommand<object>(FocusOnPicker)); } }
        public ICommand PickLevelCommand { get { return pickLevelCommand ?? (pickLevelCommand = new RelayCommand<object>(FocusOnPicker)); } }

        public ObservableCollection<Room> Rooms { get; set; } 
        /// <summary>
        /// Recomputed on each read from Rooms and the current level, so a change to either needs
        /// VisibleRooms raised for the view to update.
        /// </summary>
        public IList<Room> VisibleRooms => Rooms?.Where(r => r.Level == SelectedLevel).ToList() ?? new List<Room>();
        public string RoomDropdownText => SelectedRoom?.Name ?? "Select a room";

        public string SelectedLevel
        {
            get { return selectedLevel; }
            set
            {
                if (selectedLevel == value) return;

                selectedLevel = value;
                // SelectedLevel and SelectedRoom set each other. The field is already updated
                // here, so VisibleRooms lists the new level and the room setter sees matching
                // levels and does not call back. If the level has no rooms, FirstOrDefault gives
                // null, the room setter ignores it, and the old room stays selected.
                if (selectedRoom?.Level != value)
                {
                    SelectedRoom = VisibleRooms.FirstOrDefault();
                }
                RaisePropertyChanged(nameof(SelectedLevel));
                RaisePropertyChanged(nameof(VisibleRooms));
                RaisePropertyChanged(nameof(LevelDropDownText));
            }
        }
        public Room SelectedRoom
        {
            get { return selectedRoom; }
            set
            {
                if (value == null || selectedRoom == value) return;

                selectedRoom = value;
                // The field is assigned before this check, which keeps the level setter from
                // reselecting. Picking a room on level 2 while level 1 is shown sets the level to
                // 2, and that setter finds selectedRoom already on 2.
                if (SelectedLevel != value.Level)
                {
                    SelectedLevel = value.Level;
                }
                RaisePropertyChanged(nameof(SelectedRoom));
                RaisePropertyChanged(nameof(RoomDropdownText));
                RaisePropertyChanged(nameof(LevelDropDownText));
                // A room without clusters sends no message, so the lighting panel keeps the
                // previous room's clusters.
                var clusters = value.Clusters?.ToList();
                if (clusters != null)
                {
                    try
                    {
                        MessengerInstance.Send(new NotificationMessage<List<ClusterDetails>>(clusters, Messages.Messages.ClusterListChanged));
                    }
                    catch (Exception)
                    {
                    }
                }
                
            }
        }
        /// <summary>
        /// Follows the selected room's level rather than SelectedLevel, so it can differ from it
        /// when a level with no rooms is chosen.
        /// </summary>
        public string LevelDropDownText => SelectedRoom?.Level ?? "Select a floor";

        public IList<string> Levels
        {
            get { return levels; }
            set
            {
                levels = value;
                RaisePropertyChanged(nameof(Levels));
            }
        }
        public bool ShowHeatingControls
        {
            get { return showHeatingControls; }
            set
            {
                showHeatingControls = value; 
                RaisePropertyChanged(nameof(ShowHeatingControls));
            }
        }
        public bool ShowLightingControls
        {
            get { return showLightingControls; }
            set
            {
                showLightingControls = value; 
                RaisePropertyChanged(nameof(ShowLightingControls));
            }
        }

        public override async Task Initialize()
        {
            // The flag is set before the first await, so a second call made while this one is
            // awaiting returns at once instead of subscribing again.
            if (InitializationInitiated)
            {
                return;
            }
            InitializationInitiated = true;
            // Subscribing and loading rooms before the scan lets OnUpdate match the scan's results
            // against Rooms.
            await bluetoothService.Subscribe(this);
            await InitializeRooms();
            // The first room by name is only a default; a later match in OnUpdate replaces it.
            SetInitialRoom();
            await ScanForDevices();

            InitializationSuccessful = true;
        }

        private async Task RefreshPage()
        {
            // This flag is cleared at the end of OnUpdate, and when ScanForDevices returns, so
            // overlapping refreshes are dropped while a scan runs.
            if (isScanning)
                return;

            isScanning = true;
            await ScanForDevices();
            isScanning = false;
        }

        private void InitializeDefaultValues()
        {
            ShowLightingControls = true;
            ShowHeatingControls = false;
            Rooms = new ObservableCollection<Room>();
        }

        private void InitializeMessageHandling()
        {
            var controlSwitchViewModel = App.Locator.ControlSwitchViewModel;
            // Only the two switch properties are handled; any other bool property change is
            // ignored.
            MessengerInstance.Register<PropertyChangedMessage<bool>>(this, (propertyDetails) =>
            {
                switch (propertyDetails.PropertyName)
                {
                    case nameof(ControlSwitchViewModel.ActiveLightingControls):
                    {
                        ShowLightingControls = propertyDetails.NewValue;
                    }
                        break;
                    case nameof(ControlSwitchViewModel.ActiveHeatingControls):
                    {
                        ShowHeatingControls = propertyDetails.NewValue;
                    }
                        break;
                }
            });
        }


        public async Task InitializeRooms()
        {
            var rooms = await roomRepository.GetRooms(false);

            Rooms.Clear();

            var sortedRooms = rooms.ToList();
            // Ordinal comparison orders by character code, so names with capital letters sort
            // before lowercase ones.
            sortedRooms.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.Ordinal));
            // Distinct levels in ordinal order, so "10" sorts before "2".
            var levelList = sortedRooms.GroupBy(r => r.Level).Select(g => g.Key).ToList();
            levelList.Sort((a, b) => string.Compare(a, b, StringComparison.Ordinal));
            Levels = levelList;
            RaisePropertyChanged(nameof(Levels));

            foreach (var room in sortedRooms)
            {
                Rooms.Add(room);
            }
        }

        private void SetInitialRoom()
        {
            var room = Rooms.FirstOrDefault();
            if (room == null) return;

            SelectedRoom = room;
        }

        private async Task ScanForDevices()
        {
            await bluetoothService.ScanForDevices(true);
        }

        public async Task OnUpdate(BluetoothObservableData data)
        {
            var clusterSet = false;

            // An empty result returns without clearing isScanning; only a result with devices or
            // beacons reaches the reset at the end.
            if (!data.Devices.Any() && !data.Beacons.Any())
            {
                return;
            }

            if (data.Devices.Any())
            {
                // Ordering by negated Rssi puts the strongest signal first, e.g. -40 before -70,
                // so the closest identifiable device wins.
                var sorted = data.Devices.OrderBy(c => -1 * c.Rssi).ToList();

                foreach (var device in sorted)
                {
                    if (!deviceService.TryIdentifyDevice(device.AdvertisementRecords, out var clusterId))
                    {
                        continue;
                    }

                    // A device counts only if its cluster belongs to a loaded room; otherwise the
                    // next strongest is tried.
                    var room = Rooms.FirstOrDefault(r => r.Clusters?.Any(c => c.ClusterId == clusterId) == true);

                    if (room != null)
                    {
                        SelectedRoom = room;
                        clusterSet = true;
                        break;
                    }
                }
            }

            // Beacons are a fallback, used only when no device mapped to a room.
            if (!clusterSet && data.Beacons.Any())
            {
                // Drops beacons with Rssi 0 or an Accuracy of -1 (compared within 0.0001), then
                // orders the rest strongest first.
                var sortedClosest = data.Beacons.Where(b => b.Rssi != 0 && Math.Abs(b.Accuracy - (-1)) > 0.0001).OrderBy(c => -1 * c.Rssi)
                    .ToList();

                foreach (var beacon in sortedClosest)
                {
                    if (!deviceService.TryIdentifyBeacon(beacon, out var clusterId))
                    {
                        continue;
                    }

                    var room = Rooms.FirstOrDefault(
                        r => r.Clusters?.Any(c => c.ClusterId == clusterId) == true);

                    if (room != null)
                    {
                        SelectedRoom = room;
                        break;
                    }
                }
            }

            isScanning = false;
        }
    }
}
