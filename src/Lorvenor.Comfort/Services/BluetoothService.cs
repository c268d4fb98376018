/*
 * Scans for nearby Bluetooth LE devices and beacons through the cross-platform adapter, and asks
 * the user through the alert service whenever a step is blocked: location permission first, then
 * Bluetooth being on, then location services being on. Discovered devices and beacons pile up in
 * two lists that are emptied only when a scan starts with clear set. Each discovery passes the
 * combined count to an EventTimer whose callback sends the lists and the adapter state to every
 * subscriber, and adapter state changes send the same snapshot straight away. A new subscriber
 * gets one snapshot at once and is dropped by disposing the Unsubscriber it receives.
 */
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Models;
using Lorvenor.Comfort.Utils;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Services
{
    public class BluetoothService : IBluetoothService, IAsyncObservable<BluetoothObservableData>
    {
        private readonly IBluetoothLE bluetoothLe;
        private readonly ISettingsService settingsService;
        private readonly IAlertService alertService;
        private readonly IDeviceService deviceService;
        private readonly IUuidRepository uuidRepository;
        private readonly IAdapter adapter;
        /// <summary>
        /// These two lists go into every snapshot by reference, so observers see the live lists as
        /// they keep growing.
        /// </summary>
        private readonly IList<IDevice> devices;
        private readonly IList<IBeacon> beacons;

        /// <summary>
        /// The same list instance is handed to each Unsubscriber, so disposing one removes the
        /// observer from later notifications here.
        /// </summary>
        private List<IAsyncObserver<BluetoothObservableData>> observers = new List<IAsyncObserver<BluetoothObservableData>>();
        private readonly EventTimer<int> timer;

        public BluetoothService(IUuidRepository uuidRepository, ISettingsService settingsService,
            IAlertService alertService, IDeviceService deviceService)
        {
            this.uuidRepository = uuidRepository;
            this.settingsService = settingsService;
            this.alertService = alertService;
            this.deviceService = deviceService;
            bluetoothLe = CrossBluetoothLE.Current;
            adapter = CrossBluetoothLE.Current.Adapter;
            observers = new List<IAsyncObserver<BluetoothObservableData>>();
            devices = new List<IDevice>();
            beacons = new List<IBeacon>();

            bluetoothLe.StateChanged += NotifyStateChange;
            adapter.DeviceDiscovered += DeviceDetected;
            adapter.BeaconDiscovered += BeaconDetected;

            // The adapter stops each scan after 5000 ms, and low latency mode favours fast
            // discovery.
            adapter.ScanTimeout = 5000;
            adapter.ScanMode = ScanMode.LowLatency;

            // The timer callback sends a snapshot to all observers, and discovery handlers feed it
            // the running total through Update.
            timer = new EventTimer<int>(async () =>
            {
                await NotifyDiscoveredDevices();
            }, 1200); // Explicitly write this in integers, If writen with a decimal it will be treated as a double which could cause function call failure.
        }

        /// <summary>
        /// Only the On state counts as enabled; every other adapter state reads as disabled.
        /// </summary>
        public bool Enabled => BluetoothState == BluetoothState.On;
        private BluetoothState BluetoothState => bluetoothLe.State;

        public async Task ScanForDevices(bool clear = false)
        {
            // A scan already running turns the whole call into a no-op, even with clear set, so
            // the lists are left as they are.
            if (adapter.IsScanning)
            {
                return;
            }

            if (clear)
            {
                ClearDevices();
            }

            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Location);
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location))
                    {
                        await alertService.ShowMessageAsync("Location permission", "In order for this app to work properly, this phone's location needs to be used.");
                    }
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Location);
                    // The status from the request replaces the earlier check, so the branches
                    // below act on the user's answer.
                    results.TryGetValue(Permission.Location, out status);
                }

                if (status == PermissionStatus.Granted)
                {
                    // Bluetooth is checked before location services; if Bluetooth is off, the
                    // location step happens later inside the prompt callback instead.
                    if (!Enabled)
                    {
                        await RequestBluetoothEnabling();
                    }
                    else if (!settingsService.LocationIsEnabled())
                    {
                        await RequestLocationEnabling();
                    }
                    else
                    {
                        await ScanAndFilterDevices();
                    }
                }
                else if (status == PermissionStatus.Unknown)
                {
                    // Only Unknown gets an explanation here; a denied or any other non-granted
                    // status ends the call without a message.
                    await alertService.ShowMessageAsync("Location permission", "In order for this app to work properly, this phone's location needs to be used.");
                }
            }
            catch (Exception ex)
            {
                // Failures from the permission plugin, the prompts or the scan start all end up in
                // this error alert.
                await alertService.ShowErrorAsync("Permission error", ex, "Ok", (r) => { }, false, false);
            }
        }

        private async Task RequestBluetoothEnabling()
        {
            // The rest of the chain runs only in the callback: Cancel ends it without a scan, and
            // Ok turns Bluetooth on and moves on to the location check.
            await alertService.ShowMessageAsync("Bluetooth permission", "In order for this app to work properly, this phone's bluetooth functionality needs to be used.", "Ok", "Cancel", async (r) =>
            {
                if (r)
                {
                    settingsService.EnableBluetooth();
                    await RequestLocationEnabling();
                }
            });
        }

        private async Task RequestLocationEnabling()
        {
            if (!settingsService.LocationIsEnabled())
            {
                await alertService.ShowMessageAsync("Location permission", "In order for this app to work properly, this phone's location needs to be used.", "Ok", "Cancel", async (r) =>
                {
                    if (r)
                    {
                        // The scan starts right after the redirect, without checking location
                        // services again.
                        settingsService.RedirectToLocationSettings();
                        await ScanAndFilterDevices();
                    }
                });
            }
            else
            {
                await ScanAndFilterDevices();
            }
        }

        public async Task<IDisposable> Subscribe(IAsyncObserver<BluetoothObservableData> observer)
        {
            // Subscribing the same observer twice neither adds it again nor sends another
            // snapshot, but a new Unsubscriber is still returned.
            if (!observers.Contains(observer))
            {
                observers.Add(observer);
                await observer.OnUpdate(new BluetoothObservableData
                {
                    Beacons = beacons,
                    BluetoothState = BluetoothState,
                    Devices = devices
                });
            }
            return new Unsubscriber<BluetoothObservableData>(observers, observer);
        }

        private async Task ScanAndFilterDevices()
        {
            var uuids = await deviceService.GetUuids(uuidRepository);
            var filter = deviceService.GetDeviceFilter();
            // With no stored UUIDs, null is passed so the scan is not limited to particular
            // services; the device filter applies either way.
            if (!uuids.Any())
            {
                await adapter.StartScanningForDevicesAsync(null, filter);
            }
            else
            {
                await adapter.StartScanningForDevicesAsync(uuids, filter);
            }
        }

        private void ClearDevices()
        {
            devices.Clear();
            beacons.Clear();
        }

        private async void NotifyStateChange(object s, BluetoothStateChangedArgs args)
        {
            // One snapshot object is built per observer, and all the OnUpdate calls run at the
            // same time.
            await Task.WhenAll(observers.Select(o => o.OnUpdate(new BluetoothObservableData
            {
                Beacons = beacons,
                Devices = devices,
                BluetoothState = BluetoothState
            })));
        }

        private async Task NotifyDiscoveredDevices()
        {
            await Task.WhenAll(observers.Select(o => o.OnUpdate(new BluetoothObservableData
            {
                Beacons = beacons,
                Devices = devices,
                BluetoothState = BluetoothState
            })));
        }

        private void DeviceDetected(object sender, DeviceEventArgs args)
        {
            var device = args.Device;
            devices.Add(device);
            // The value passed is the total across both lists, for example 3 devices and 1 beacon
            // gives 4.
            timer.Update(devices.Count + beacons.Count);
        }

        private void BeaconDetected(object sender, BeaconEventArgs args)
        {
            var beacon = args.Beacon;
            beacons.Add(beacon);
            timer.Update(devices.Count + beacons.Count);
        }
    }

    /// <summary>
    /// Removes one observer from the shared list it was given when disposed.
    /// </summary>
    internal class Unsubscriber<T> : IDisposable
    {
        private readonly IList<IAsyncObserver<T>> observers;
        private readonly IAsyncObserver<T> observer;

        internal Unsubscriber(IList<IAsyncObserver<T>> observers, IAsyncObserver<T> observer)
        {
            this.observers = observers;
            this.observer = observer;
        }

        public void Dispose()
        {
            // Disposing more than once, or after the observer has already gone, does nothing.
            if (observers.Contains(observer))
            {
                observers.Remove(observer);
            }
        }
    }
}
