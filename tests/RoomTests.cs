/*
 * Tests the room controls. The floor and room pickers choose a room and pass its clusters on to
 * the lighting and heating controls. The refresh button scans for sensors over Bluetooth and
 * switches to the room of the strongest sensor it can identify. The Phone properties set the
 * Bluetooth, location and permission state and the devices in range, and the Bluetooth and
 * location prompts are answered through dialogs. Each test that changes the phone calls ResetPhone
 * in a finally block, so the next test starts with everything on, permission granted and nothing
 * in range.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Cyremex.SmartBuildings.SensorClient.Models;
using Lorvenor.Comfort;
using Lorvenor.Comfort.Pages;
using Lorvenor.Comfort.ViewModel.RoomControl;
using Plugin.BLE;
using StandIns;
using Xamarin.Forms;
using Xunit;
using static Comfort.Tests.AppFixture;

namespace Comfort.Tests
{
    [Collection("App")]
    public class RoomTests
    {
        /// <summary>
        /// Shared start of the sensor records; each device in SensorsInRange appends its own suffix
        /// to it.
        /// </summary>
        private const string Uuid = "4C-00-02-15-F7-82-6D-A6-4F-A2-4E-98-80-24-BC-5B-71-E0-89-3E-00-01-";

        internal static void SelectRoom(string level, string name)
        {
            // The floor is set first because it refills the room picker's ItemsSource. Single
            // throws when no room, or more than one room, has the name.
            var page = Visible<RoomControlPage>(CurrentPage);
            page.FindByName<Picker>("levelPicker").SelectedItem = level;
            var roomPicker = page.FindByName<Picker>("roomPicker");
            roomPicker.SelectedItem = roomPicker.ItemsSource.Cast<Room>().Single(r => r.Name == name);
        }

        private static string SelectedRoom => App.Locator.RoomControlViewModel.SelectedRoom.Name;

        /// <summary>Sensors of Berkel (weaker, listed first), Zeeland and of no room, and a device that is no sensor.</summary>
        private static void SensorsInRange()
        {
            // An RSSI nearer zero is stronger. The -40 device is strongest but is not a sensor, so
            // the sensors rank -48, then -55, then -70.
            Phone.Devices = new List<Phone.Radio>
            {
                new Phone.Radio { Rssi = -70, Records = { "02-01-06", Uuid + "00-C9-C5" } },
                new Phone.Radio { Rssi = -55, Records = { "02-01-06", Uuid + "01-91-C5" } },
                new Phone.Radio { Rssi = -48, Records = { "02-01-06", Uuid + "03-E7-C5" } },
                new Phone.Radio { Rssi = -40, Records = { "02-01-06", "06-00-01-09-20-02" } },
            };
        }

        /// <summary>The phone's default state: all on, granted, nothing in range.</summary>
        private static void ResetPhone()
        {
            Phone.Bluetooth = true;
            Phone.Location = true;
            Phone.Permission = "Granted";
            Phone.Devices.Clear();
        }

        /// <summary>
        /// Taps refresh once the last scan and refresh are over: a refresh runs on for a moment
        /// after its prompt shows, and a tap meanwhile is dropped.
        /// </summary>
        private static void Refresh()
        {
            // The field is found by its private name; if it is renamed, GetField returns null and
            // GetValue throws.
            var refreshing = typeof(RoomControlViewModel).GetField("isScanning", BindingFlags.NonPublic | BindingFlags.Instance);
            // Waits until both the adapter scan and the view model's refresh are over, since a tap
            // made earlier would be dropped.
            Eventually(() => !CrossBluetoothLE.Current.Adapter.IsScanning && !(bool)refreshing.GetValue(App.Locator.RoomControlViewModel));
            Tap(VisibleButton("↻"));
        }

        [Fact]
        public void FloorAndRoomPickersSelectTheRoomAndHandOnItsClusters()
        {
            // Starting from Maas means every later pick is a real change of room.
            SelectRoom("Floor 1", "Maas");
            var page = Visible<RoomControlPage>(CurrentPage);
            var levelPicker = page.FindByName<Picker>("levelPicker");
            var roomPicker = page.FindByName<Picker>("roomPicker");
            Assert.Equal(new[] { "Floor 1", "Floor 2" }, levelPicker.ItemsSource.Cast<string>());

            // A new floor selects its first room, and that room's only cluster, 201, goes to both
            // the lighting and heating controls.
            levelPicker.SelectedItem = "Floor 2";
            Assert.Equal("Berkel", SelectedRoom);
            Assert.Equal(new[] { "Berkel", "Zeeland" }, roomPicker.ItemsSource.Cast<Room>().Select(r => r.Name));
            Assert.Equal(201, App.Locator.LightingControlsViewModel.SelectedCluster.ClusterId);
            Assert.Equal(201, App.Locator.HeatingControlsViewModel.SelectedCluster.ClusterId);
            Assert.NotNull(VisibleButton("Floor 2"));

            // Last() is Zeeland, the second room on Floor 2, with cluster 401.
            roomPicker.SelectedItem = roomPicker.ItemsSource.Cast<Room>().Last();
            Assert.Equal("Zeeland", SelectedRoom);
            Assert.Equal(401, App.Locator.LightingControlsViewModel.SelectedCluster.ClusterId);
            Assert.NotNull(VisibleButton("Zeeland"));

            levelPicker.SelectedItem = "Floor 1";
            Assert.Equal("Amstel", SelectedRoom);
            // Amstel has two clusters, and both control view models receive both of them.
            Assert.Equal(new[] { 101, 102 }, App.Locator.LightingControlsViewModel.Clusters.Select(c => c.ClusterId));
            Assert.Equal(new[] { 101, 102 }, App.Locator.HeatingControlsViewModel.Clusters.Select(c => c.ClusterId));
            Assert.NotNull(VisibleButton("Amstel window"));
        }

        [Fact]
        public void RefreshSelectsTheRoomOfTheStrongestIdentifiedSensor()
        {
            SelectRoom("Floor 1", "Maas");
            SensorsInRange();
            try
            {
                // Dommel, a room without a cluster list, comes before Zeeland and is passed over.
                Refresh();
                Eventually(() => VisibleButton("Zeeland") != null);
                Assert.NotNull(VisibleButton("Floor 2"));
                // The floor picker follows the room chosen by the scan, so it moves to Floor 2.
                Assert.Equal("Floor 2", Visible<RoomControlPage>(CurrentPage).FindByName<Picker>("levelPicker").SelectedItem);
            }
            finally
            {
                ResetPhone();
            }
        }

        [Fact]
        public void BluetoothPromptCancelKeepsTheRoomAndOkSwitchesBluetoothOnAndScans()
        {
            SelectRoom("Floor 1", "Maas");
            SensorsInRange();
            Phone.Bluetooth = false;
            try
            {
                Refresh();
                // Negative leaves Bluetooth off, starts no scan and keeps Maas selected.
                Answer("Bluetooth permission", DialogButtonType.Negative);
                Assert.False(Phone.Bluetooth);
                Assert.False(CrossBluetoothLE.Current.Adapter.IsScanning);
                Assert.Equal("Maas", SelectedRoom);

                Refresh();
                // Positive switches Bluetooth on, and the scan then finds Zeeland.
                Answer("Bluetooth permission", DialogButtonType.Positive);
                Assert.True(Phone.Bluetooth);
                Eventually(() => VisibleButton("Zeeland") != null);
            }
            finally
            {
                ResetPhone();
            }
        }

        [Fact]
        public void LocationPromptOkOpensTheLocationSettingsAndScans()
        {
            SelectRoom("Floor 1", "Maas");
            SensorsInRange();
            Phone.Location = false;
            try
            {
                var output = Capture(() =>
                {
                    Refresh();
                    Answer("Location permission", DialogButtonType.Positive);
                    Eventually(() => VisibleButton("Zeeland") != null);
                });
                // Positive on the location prompt asks the platform to open the location settings
                // screen; the scan then goes ahead.
                Assert.Contains("android.settings.LOCATION_SOURCE_SETTINGS", output);
            }
            finally
            {
                ResetPhone();
            }
        }

        [Fact]
        public void DeniedLocationPermissionScansNothing()
        {
            SelectRoom("Floor 1", "Maas");
            SensorsInRange();
            Phone.Permission = "Denied";
            try
            {
                Refresh();
                // Even after Positive on the location prompt, a denied permission means no scan
                // runs and the room stays Maas.
                Answer("Location permission", DialogButtonType.Positive);
                Assert.False(CrossBluetoothLE.Current.Adapter.IsScanning);
                Assert.Equal("Maas", SelectedRoom);
            }
            finally
            {
                ResetPhone();
            }
        }
    }
}
