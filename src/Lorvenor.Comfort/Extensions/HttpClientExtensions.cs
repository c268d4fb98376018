/*
 * Adds a GET helper that deserializes a JSON response body into T, returning defaultValue when the
 * status is unsuccessful or the body gives nothing.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Extensions
{
    public static class HttpClientExtensions
    {
        public static async Task<T> GetTyped<T>(this HttpClient client, string requestUri, T defaultValue = default(T))
        {
            var response = await client.GetAsync(requestUri);

            string responseContent = string.Empty;
            if (response.IsSuccessStatusCode)
                responseContent = await response.Content.ReadAsStringAsync();

            // A non-success status leaves responseContent empty, so a 404 returns defaultValue. A
            // body of "null" deserializes to null, which the next line also maps to defaultValue.
            T result = string.IsNullOrEmpty(responseContent) ? defaultValue : JsonConvert.DeserializeObject<T>(responseContent);
            return result == null ? defaultValue : result;
        }
    }
}
