/*
 * An observable source of Bluetooth data that reports whether Bluetooth is enabled and starts
 * device scans with an optional clear flag.
 */
using Lorvenor.Comfort.Models;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IBluetoothService : IAsyncObservable<BluetoothObservableData>
	{
		bool Enabled { get; }
		Task ScanForDevices(bool clear = false);
	}
}
