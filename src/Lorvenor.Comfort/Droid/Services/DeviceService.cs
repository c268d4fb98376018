/*
 * Identifies sensors from Android BLE advertisement records. Each record's bytes become a
 * hyphenated hex string, and the array is passed to the sensor identifier. Beacons are never
 * identified, and GetUuids returns an empty array.
 */
using System;
using System.Linq;
using Lorvenor.Comfort.Interfaces;
using Plugin.BLE.Abstractions;
using System.Collections.Generic;
using Plugin.BLE.Abstractions.Contracts;
using Cyremex.SmartBuildings.SensorClient;
using BraleTo.SensorClient;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Droid.Services
{
	public class DeviceService : IDeviceService
	{
		private readonly ISensorIdentifier sensorIdentifier;

		public DeviceService()
		{
			sensorIdentifier = new SensorIdentifier();
		}

		public bool TryIdentifyDevice(object input, out int identifier)
		{
			identifier = 0;
			var records = input as IList<AdvertisementRecord>;
			// The input must be a list of advertisement records with at least two entries;
			// anything else yields false with identifier 0.
			if (records == null || records.Count < 2)
				return false;

			var data = ConvertAdvertisementRecords(records);

			var result = sensorIdentifier.GetSensorIdentifierForAndroid(data);

			if (result.HasValue)
			{
				identifier = result.Value;
				return true;
			}

			return false;
		}

		public bool TryIdentifyBeacon(IBeacon beacon, out int identifier)
		{
			identifier = 0;

			return false;
		}

		public Func<IDevice, bool> GetDeviceFilter()
		{
			return device =>
			{
				var data = ConvertAdvertisementRecords(device.AdvertisementRecords);

				return sensorIdentifier.GetSensorFilterForAndroid(data);
			};
		}

		public async Task<Guid[]> GetUuids(IUuidRepository uuidRepository)
		{
            return new Guid[0];
		}

		private string[] ConvertAdvertisementRecords(IEnumerable<AdvertisementRecord> advertisementRecords)
		{
			// BitConverter.ToString turns bytes 0x0A 0xFF into "0A-FF".
			return advertisementRecords.Select(a => BitConverter.ToString(a.Data)).ToArray();
		}
	}
}
