// Stand-in: the phone's state, which Android would give (Bluetooth and location switched on or
// off, the answer to the location permission, the Bluetooth devices and beacons in range, and the
// dialogs on screen). By default all on, granted, nothing in range; a run loads it from a JSON
// file, for example { "bluetooth": true, "location": true, "permission": "Granted",
// "devices": [ { "rssi": -50, "records": [ "02-01-06", "4C-00-02-15-..." ] } ] }, a test sets it from code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Newtonsoft.Json;

namespace StandIns
{
    public static class Phone
    {
        private static bool bluetooth = true;

        /// <summary>Raised when Bluetooth is switched on or off.</summary>
        public static event Action BluetoothChanged;

        public static bool Bluetooth
        {
            get => bluetooth;
            set
            {
                if (bluetooth == value) return;
                bluetooth = value;
                BluetoothChanged?.Invoke();
            }
        }

        public static bool Location { get; set; } = true;

        /// <summary>The answer to the location permission: Granted, Denied or Unknown.</summary>
        public static string Permission { get; set; } = "Granted";

        public static List<Radio> Devices { get; set; } = new List<Radio>();

        public static List<Radio> Beacons { get; set; } = new List<Radio>();

        /// <summary>The dialogs now on screen, oldest first.</summary>
        public static List<AlertDialog> Dialogs { get; } = new List<AlertDialog>();

        public static void Load(string file)
        {
            var state = JsonConvert.DeserializeAnonymousType(File.ReadAllText(file),
                new { Bluetooth = true, Location = true, Permission = "Granted", Devices = new List<Radio>(), Beacons = new List<Radio>() });
            Bluetooth = state.Bluetooth;
            Location = state.Location;
            Permission = state.Permission;
            Devices = state.Devices ?? new List<Radio>();
            Beacons = state.Beacons ?? new List<Radio>();
        }

        /// <summary>A device or beacon in range: its signal and its advertisement records as dash-separated hex.</summary>
        public class Radio
        {
            public int Rssi { get; set; }

            public double Accuracy { get; set; }

            public List<string> Records { get; set; } = new List<string>();

            public IEnumerable<byte[]> RecordBytes =>
                Records.Select(r => r.Split('-').Select(b => Convert.ToByte(b, 16)).ToArray());
        }
    }
}
