/*
 * Loads the sensor client's log entries as an array.
 */
using System.Threading.Tasks;
using Cyremex.SmartBuildings.SensorClient.Models;

namespace Lorvenor.Comfort.Interfaces
{
	public interface ILogRepository
	{
		Task<Log[]> GetLogs();
	}
}
