/*
 * Queries the authorization endpoint and turns its reply into a bool; it has no catch, so
 * exceptions from the client reach the caller.
 */
using Lorvenor.Comfort.Clients;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Repositories
{
    public class UserRepository : BaseRepository, IUserRepository
    {
        public UserRepository(IAlertService alertService) : base(alertService)
        { }

        public async Task<bool> GetIsAuthorized()
        {
            var client = await WvSmartbuildingClient.GetInstance();
            var response = await client.GetAsync("/api/authorization");

            if (!response.IsSuccessStatusCode)
            {
                return false;
            }

            var content = await response.Content.ReadAsStringAsync();
            // Exact match ignoring case: a body of TRUE gives true, while "true" wrapped in quotes
            // or followed by a newline gives false.
            return string.Equals(content, "true", StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
