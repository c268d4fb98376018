/*
 * Wraps a Basic-authenticated HTTP API of islands, locations, assets, beacons and per-location
 * measurements behind ISensorClient. Every read goes through GetOrDefault, which sends a GET
 * relative to the configured endpoint and deserializes the body into the requested model.
 * Measurement reads first build an optional from/to query with GenerateTimestampBoundary. Writes
 * serialize a model with CreateContent and POST it. One HttpClient, created in the constructor
 * with the credentials already set as a default header, serves every call until Dispose releases
 * it.
 */
using BraleTo.SensorClient.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using Cyremex.SmartBuildings.SensorClient;

namespace BraleTo.SensorClient
{
    public class Client : ISensorClient, IDisposable
    {
        /// <summary>
        /// Owned by this instance, with its base address and Authorization header fixed at
        /// construction, so different credentials need a new Client.
        /// </summary>
        private readonly HttpClient client;
        /// <summary>
        /// Used only for outgoing bodies in CreateContent, while responses are read with
        /// Newtonsoft's default settings. Ignoring nulls drops unset properties, such as a null
        /// ReturnAddress, from the JSON.
        /// </summary>
        private readonly JsonSerializerSettings jsonSerializerSettings;

        public Client(SensorSettings settings)
        {
            // A null or relative endpoint makes the Uri constructor below throw, so construction
            // fails rather than the first request.
            var endpoint = settings.Endpoint;
            var username = settings.Username;
            var password = settings.Password;

            // Basic credentials are "username:password" as ISO-8859-1 bytes, then Base64. For
            // example, user "a" and password "b" give "a:b", bytes 61 3A 62, which encode to
            // "YTpi".
            var authenticationString = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1")
                                                                      .GetBytes(username + ":" + password));

            this.client = new HttpClient
            {
                BaseAddress = new Uri(endpoint),

                DefaultRequestHeaders =
                {
                    Authorization = AuthenticationHeaderValue.Parse($"Basic {authenticationString}"),
                }
            };

            this.jsonSerializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
        }

        public async Task<Island> GetIsland(int id)
        {
            return await this.GetOrDefault<Island>($"islands/{id}");
        }

        public async Task<Island[]> GetIslands()
        {
            return await this.GetOrDefault<Island[]>("islands");
        }

        public async Task<Location> GetLocation(int id)
        {
            return await this.GetOrDefault<Location>($"locations/{id}");
        }

        public async Task<Location[]> GetLocations()
        {
            return await this.GetOrDefault<Location[]>("locations");
        }

        public async Task<Asset> GetAsset(int id)
        {
            return await this.GetOrDefault<Asset>($"assets/{id}");
        }

        public async Task<Asset[]> GetAssets()
        {
            return await this.GetOrDefault<Asset[]>("assets");
        }

        public async Task<Beacon[]> GetBeacons()
        {
            return await this.GetOrDefault<Beacon[]>("beacons");
        }

        /// <summary>
        /// [Optional] int parameters arrive as 0 when omitted, and GenerateTimestampBoundary treats
        /// 0 as no bound. The recent-reading methods below follow the same pattern without a
        /// location id.
        /// </summary>
        public async Task<Measurement[]> GetTemperature(int locationId, [Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            // The '?' is appended even when the boundary is empty, giving for example
            // "locations/4/temperature?".
            return await this.GetOrDefault<Measurement[]>($"locations/{locationId}/temperature?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetRecentTemperature([Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/recent/temperature?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetHumidity(int locationId, [Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/{locationId}/humidity?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetRecentHumidity([Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/recent/humidity?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetLightIntensity(int locationId, [Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/{locationId}/lightintensity?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetRecentLightIntensity([Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/recent/lightintensity?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetCo2(int locationId, [Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/{locationId}/co2?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetRecentCo2([Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/recent/co2?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetMovement(int locationId, [Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/{locationId}/movement?{timestampBoundary}");
        }

        public async Task<Measurement[]> GetRecentMovement([Optional] int from, [Optional] int to)
        {
            var timestampBoundary = this.GenerateTimestampBoundary(from, to);
            return await this.GetOrDefault<Measurement[]>($"locations/recent/movement?{timestampBoundary}");
        }

        /// <summary>
        /// Island implements ICluster, so cluster calls are served by the island endpoints.
        /// GetClusters relies on array covariance to return Island[] as ICluster[].
        /// </summary>
        public async Task<ICluster> GetCluster(int id)
        {
            return await this.GetIsland(id);
        }

        public async Task<ICluster[]> GetClusters()
        {
            return await this.GetIslands();
        }

        /// <summary>
        /// Posts {"status":"on"} or {"status":"off"} to the island's light status path, with a
        /// fixed return address string.
        /// </summary>
        public async Task SwitchLightStatus(int clusterId, bool on)
        {
            var path = $"islands/{clusterId}/light/status";
            var lightStatus = new LightStatus
            {
                Status = on ? Status.On : Status.Off,
                ReturnAddress = "http://localhost.int"
            };

            var content = this.CreateContent(lightStatus);
            // The response status is not inspected, so only exceptions thrown by PostAsync itself
            // reach the caller.
            await this.client.PostAsync(path, content);
        }        

        public async Task SetLightIntensity(int clusterId, int intensity)
        {
            var path = $"islands/{clusterId}/light/intensity";
            var lightIntensity = new LightIntensity
            {
                Intensity = intensity,
                ReturnAddress = "http://localhost.int"
            };

            var content = this.CreateContent(lightIntensity);
            await this.client.PostAsync(path, content);
        }

        /// <summary>
        /// Unlike the light calls, the body carries only the value, for example {"value":21.5}.
        /// </summary>
        public async Task SetTemperature(int clusterId, double value)
        {
            var path = $"islands/{clusterId}/bacnet/temperature";
            var temperature = new Temperature
            {
                Value = value,
            };

            var content = this.CreateContent(temperature);
            await this.client.PostAsync(path, content);
        }

        public async Task<double> GetTemperatureDelta(int clusterId)
        {
            var path = $"islands/{clusterId}/bacnetobject";
            var bacNetObject = await this.GetOrDefault<BacNetObject>(path);
            // A non-success status or a null body leaves bacNetObject null, which maps to 0. A
            // result of 0 can therefore mean a zero setpoint or no data.
            return bacNetObject?.LastSetpointCmd ?? 0;
        }

        /// <summary>
        /// After this call, any request on the shared HttpClient fails.
        /// </summary>
        public void Dispose()
        {
            this.client?.Dispose();
        }

        /// <summary>
        /// Only positive values count as bounds. (0,0) gives "", (100,200) gives
        /// "from=100&amp;to=200", (0,200) gives "to=200" and (100,0) gives "from=100". A negative
        /// value is dropped, so (-5,200) gives "to=200".
        /// </summary>
        private string GenerateTimestampBoundary(int from, int to)
        {
            if (from == 0 && to == 0)
            {
                return string.Empty;
            }

            if (from > 0 && to > 0)
            {
                return $"from={from}&to={to}";
            }

            if (to > 0)
            {
                return $"to={to}";
            }

            if (from > 0)
            {
                return $"from={from}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Serializes with the instance settings, so nulls are omitted, into a UTF-8
        /// application/json body.
        /// </summary>
        private StringContent CreateContent<T>(T item)
        {
            var json = JsonConvert.SerializeObject(item, this.jsonSerializerSettings);
            var stringContent = new StringContent(json, Encoding.UTF8, "application/json");
            return stringContent;
        }

        /// <summary>
        /// Returns default(T), which is null for the model classes and arrays used here, when the
        /// server answers with a non-success status. A success body of "null" also yields null.
        /// </summary>
        private async Task<T> GetOrDefault<T>(string path)
        {
            try
            {
                var items = default(T);
                var response = await this.client.GetAsync(path);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    items = JsonConvert.DeserializeObject<T>(json);
                }

                return items;
            }
            catch (Exception)
            {
                // Any failure, including network errors, timeouts and JSON that doesn't fit T,
                // surfaces as a plain Exception with this fixed message and no inner exception.
                throw new Exception("Something went wrong while trying to query the sensor client.");
            }
        }
    }
}
