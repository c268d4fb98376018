/*
 * Hands out one shared HttpClient, created lazily on the first GetInstance call from a fixed
 * resource URI, a return URI, and a base address taken from COMFORT_BACKEND or a default.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Clients
{
    public class WvSmartbuildingClient
    {
        private static HttpClientWrapper httpClientWrapperInstance;

        private static HttpClient HttpClient => httpClientWrapperInstance.HttpClient;

        public static async Task<HttpClient> GetInstance()
        {
            if (httpClientWrapperInstance == null)
            {
                httpClientWrapperInstance = new HttpClientWrapper(
                    "https://tenant.example/00000000-0000-0000-0000-000000000000",
                    Environment.GetEnvironmentVariable("COMFORT_BACKEND") ?? "https://building-api.example",
                    "http://sensor-app.example");
            }

            // The token is attached on every call, not only at creation, so each caller gets a
            // freshly requested header on the shared client.
            await httpClientWrapperInstance.AttachAuthenticationToken();

            return HttpClient;
        }
    }
}
