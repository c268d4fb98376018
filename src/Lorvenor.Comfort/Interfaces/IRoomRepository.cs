/*
 * Room data access, keyed by cluster id: lists rooms (optionally cached), reads temperature and
 * active cluster details, and posts light state and temperature changes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cyremex.SmartBuildings.SensorClient.Models;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IRoomRepository
	{
		Task<IList<Room>> GetRooms(bool cached = false);
		Task PostLightStatus(int clusterId, bool enabled, int intensity);
		Task<Temperature> GetTemperature(int clusterId);
		Task PostTemperature(int clusterId, double delta);
		Task<ClusterDetails> GetActiveClusterDetails(int clusterId);
	}
}
