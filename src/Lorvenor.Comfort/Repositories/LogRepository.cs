/*
 * Fetches the log list from the smart-building client's logs endpoint and reports any exception
 * through the inherited alert service instead of throwing.
 */
using Lorvenor.Comfort.Clients;
using Lorvenor.Comfort.Extensions;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using Cyremex.SmartBuildings.SensorClient.Models;
using System;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Repositories
{
    public class LogRepository : BaseRepository, ILogRepository
    {
        public LogRepository(IAlertService alertService) : base(alertService)
        { }

        public async Task<Log[]> GetLogs()
        {
            // If the fetch throws, the caller gets this empty array once the awaited alert
            // completes.
            var logs = new Log[0];

            try
            {
                var client = await WvSmartbuildingClient.GetInstance();
                logs = await client.GetTyped("/api/logs", new Log[0]);
                return logs;
            }
            catch (Exception ex)
            {
                await AlertService.ShowErrorAsync("Error retrieving logs", ex, "Ok", r => { });
            }

            return logs;
        }
    }
}
