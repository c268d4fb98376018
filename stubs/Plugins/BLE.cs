// Stand-in for Plugin.BLE, the phone's Bluetooth radio: its state follows the phone's Bluetooth
// (StandIns.Phone.Bluetooth), and a scan finds the devices and beacons in range (StandIns.Phone).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using StandIns;

namespace Plugin.BLE.Abstractions
{
    public enum ScanMode
    {
        LowLatency,
    }

    public class AdvertisementRecord
    {
        public AdvertisementRecord(byte[] data) => Data = data;

        public byte[] Data { get; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    /// <summary>
    /// Only On and Off exist in this stub. Plugin.BLE can also report Unknown, Unavailable,
    /// Unauthorized, TurningOn and TurningOff.
    /// </summary>
    public enum BluetoothState
    {
        On,
        Off,
    }

    public interface IDevice
    {
        int Rssi { get; }

        IList<AdvertisementRecord> AdvertisementRecords { get; }
    }

    public interface IBeacon
    {
        int Rssi { get; }

        double Accuracy { get; }
    }

    public interface IAdapter
    {
        event EventHandler<DeviceEventArgs> DeviceDiscovered;

        event EventHandler<BeaconEventArgs> BeaconDiscovered;

        int ScanTimeout { get; set; }

        ScanMode ScanMode { get; set; }

        bool IsScanning { get; }

        Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null);
    }

    public interface IBluetoothLE
    {
        event EventHandler<BluetoothStateChangedArgs> StateChanged;

        BluetoothState State { get; }

        IAdapter Adapter { get; }
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    public class DeviceEventArgs : System.EventArgs
    {
        public IDevice Device { get; set; }
    }

    public class BeaconEventArgs : System.EventArgs
    {
        public IBeacon Beacon { get; set; }
    }

    /// <summary>
    /// Empty in this stub; in Plugin.BLE these arguments carry the old and new state.
    /// </summary>
    public class BluetoothStateChangedArgs : System.EventArgs
    {
    }
}

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        public static IBluetoothLE Current { get; } = new Radio();

        private class Radio : IBluetoothLE
        {
            public Radio()
            {
                Phone.BluetoothChanged += () => StateChanged?.Invoke(this, new BluetoothStateChangedArgs());
            }

            public event EventHandler<BluetoothStateChangedArgs> StateChanged;

            public BluetoothState State => Phone.Bluetooth ? BluetoothState.On : BluetoothState.Off;

            public IAdapter Adapter { get; } = new Adapter();
        }

        /// <summary>
        /// A scan lasts ScanTimeout ms; at its start it reports the devices in range that pass the
        /// filter, and the beacons in range. The service UUIDs are not read: the stand-in's devices
        /// advertise none. With Bluetooth off a scan finds nothing.
        /// </summary>
        private class Adapter : IAdapter
        {
            public event EventHandler<DeviceEventArgs> DeviceDiscovered;

            public event EventHandler<BeaconEventArgs> BeaconDiscovered;

            public int ScanTimeout { get; set; } = 10000;

            /// <summary>
            /// Stored but never read here; Plugin.BLE uses it to choose how the radio scans.
            /// </summary>
            public ScanMode ScanMode { get; set; }

            public bool IsScanning { get; private set; }

            public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null)
            {
                IsScanning = true;
                try
                {
                    if (Phone.Bluetooth)
                    {
                        foreach (var device in Phone.Devices.Select(d => new Device(d)).Where(d => deviceFilter == null || deviceFilter(d)))
                        {
                            DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                        }

                        foreach (var beacon in Phone.Beacons)
                        {
                            BeaconDiscovered?.Invoke(this, new BeaconEventArgs { Beacon = new Beacon(beacon) });
                        }
                    }

                    await Task.Delay(ScanTimeout);
                }
                finally
                {
                    IsScanning = false;
                }
            }
        }

        private class Device : IDevice
        {
            public Device(Phone.Radio radio)
            {
                Rssi = radio.Rssi;
                AdvertisementRecords = radio.RecordBytes.Select(data => new AdvertisementRecord(data)).ToList();
            }

            public int Rssi { get; }

            public IList<AdvertisementRecord> AdvertisementRecords { get; }
        }

        private class Beacon : IBeacon
        {
            public Beacon(Phone.Radio radio)
            {
                Rssi = radio.Rssi;
                Accuracy = radio.Accuracy;
            }

            public int Rssi { get; }

            public double Accuracy { get; }
        }
    }
}
