/*
 * Reads room data from the smart-building API and posts light and temperature settings for a
 * cluster id. Each method gets the client and calls one /api/rooms endpoint. On any exception it
 * awaits an error alert and then returns a fallback value instead of throwing. The room list is
 * kept in a static cache shared by every instance, and each call chooses whether to use it.
 */
using Lorvenor.Comfort.Clients;
using Lorvenor.Comfort.Extensions;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using Cyremex.SmartBuildings.SensorClient.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Repositories
{
    public class RoomRepository : BaseRepository, IRoomRepository
    {
        /// <summary>
        /// Static, so every RoomRepository instance reads and replaces the same list; it stays null
        /// until the first fetch that does not throw.
        /// </summary>
        private static IList<Room> cachedRooms;

        public RoomRepository(IAlertService alertService) : base(alertService)
        { }

        /// <summary>
        /// Defaults to a fresh fetch; only a fetch that did not throw replaces the cache.
        /// </summary>
        public async Task<IList<Room>> GetRooms(bool cached = false)
        {
            // A cached request still fetches when nothing has been stored yet, so GetRooms(true)
            // on a fresh start goes to the network.
            if (cached && cachedRooms != null)
            {
                return cachedRooms;
            }

            var rooms = new List<Room>();

            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                rooms = await client.GetTyped("/api/rooms", new List<Room>());
                // The same list object is cached and returned, so changes a caller makes to it are
                // seen by later cached calls.
                cachedRooms = rooms;
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error retrieving rooms", ex, "Ok", r => { });
            }

            return rooms;
        }

        public async Task<ClusterDetails> GetActiveClusterDetails(int clusterId)
        {
            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                return await client.GetTyped<ClusterDetails>($"/api/rooms/{clusterId}/details");
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error retrieving room status", ex, "Ok", r => { });
                // On failure the caller gets a default-constructed ClusterDetails rather than
                // null.
                return new ClusterDetails();
            }
        }

        public async Task PostLightStatus(int clusterId, bool enabled, int intensity)
        {
            // Only the light flag and intensity are set, and the body is serialized from this
            // object before the request is attempted.
            var details = new ClusterDetails { LightEnabled = enabled, Intensity = intensity };
            var content = CreateContent(details);

            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                await client.PostAsync($"/api/rooms/{clusterId}/light", content);
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error posting light status", ex, "Ok", r => { });
            }
        }

        public async Task<Temperature> GetTemperature(int clusterId)
        {
            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                return await client.GetTyped<Temperature>($"/api/rooms/{clusterId}/temperature");
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error retrieving temperature", ex, "Ok", r => { });
                // The fallback reports a zero delta when the read fails.
                return new Temperature { Delta = 0 };
            }
        }

        public async Task PostTemperature(int clusterId, double delta)
        {
            var temperature = new Temperature { Delta = delta };
            var content = CreateContent(temperature);

            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                await client.PostAsync($"/api/rooms/{clusterId}/temperature", content);
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error posting temperature", ex, "Ok", r => { });
            }
        }
    }
}
