/*
 * Platform hooks for recognizing sensors: identify one from raw input or from a beacon, filter
 * scanned devices, and fetch UUIDs through a repository.
 */
using System;
using Plugin.BLE.Abstractions.Contracts;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IDeviceService
	{
		bool TryIdentifyDevice(object input, out int identifier);

		bool TryIdentifyBeacon(IBeacon beacon, out int identifier);

		Func<IDevice, bool> GetDeviceFilter();

		Task<Guid[]> GetUuids(IUuidRepository uuidRepository);
	}
}
