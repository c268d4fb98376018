/*
 * Fetches the list of service UUIDs from the API and keeps it in a static cache shared by every
 * instance; when the fetch throws, it returns an empty list after an awaited error alert.
 */
using Lorvenor.Comfort.Clients;
using Lorvenor.Comfort.Extensions;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Repositories
{
    public class UuidRepository : BaseRepository, IUuidRepository
    {
        private static ICollection<Guid> cachedGuids;

        public UuidRepository(IAlertService alertService) : base(alertService)
        { }

        /// <summary>
        /// Unlike GetRooms, this defaults to cached = true, so plain calls reuse the stored list
        /// once one fetch has succeeded; passing false forces a refetch.
        /// </summary>
        public async Task<ICollection<Guid>> GetServiceUuids(bool cached = true)
        {
            if (cached && cachedGuids != null)
            {
                return cachedGuids;
            }

            var uuids = new List<Guid>();

            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                uuids = await client.GetTyped("/api/uuids", new List<Guid>());
                // Only a fetch that did not throw is cached, so a failed one is retried by the
                // next cached call.
                cachedGuids = uuids;
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error retrieving service UUIDs", ex, "Ok", r => { });
            }

            return uuids;
        }
    }
}
