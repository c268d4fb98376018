using Plugin.BLE.Abstractions.Contracts;
using System.Collections.Generic;

namespace Lorvenor.Comfort.Models
{
    /// <summary>
    /// Bluetooth snapshot handed to observers in one object: adapter state plus the devices and
    /// beacons seen. The lists may be null if the publisher never sets them.
    /// </summary>
    public class BluetoothObservableData
    {
        /// <summary>
        /// Gets or sets the bluetooth state.
        /// </summary>
        /// <value>The bluetooth state.</value>
        public BluetoothState BluetoothState { get; set; }
        /// <summary>
        /// Gets or sets the devices.
        /// </summary>
        /// <value>The devices.</value>
        public IList<IDevice> Devices { get; set; }
        /// <summary>
        /// Gets or sets the beacons.
        /// </summary>
        /// <value>The beacons.</value>
        public IList<IBeacon> Beacons { get; set; }
    }
}
