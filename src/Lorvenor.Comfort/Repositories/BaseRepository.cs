/*
 * Shared base for the repositories: holds the alert service they report failures through, and
 * turns any object into a UTF-8 JSON request body with Newtonsoft serialization.
 */
using Lorvenor.Comfort.Services;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http;

namespace Lorvenor.Comfort.Repositories
{
    public class BaseRepository
    {
        protected IAlertService AlertService { get; set; }

        public BaseRepository(IAlertService alertService)
        {
            AlertService = alertService;
        }

        protected StringContent CreateContent<T>(T item)
        {
            return new StringContent(JsonConvert.SerializeObject(item), Encoding.UTF8, "application/json");
        }
    }
}
