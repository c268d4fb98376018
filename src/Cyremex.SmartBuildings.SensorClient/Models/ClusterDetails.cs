using Newtonsoft.Json;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    /// <summary>
    /// A room's light cluster with its light state, as listed under a room's "lightstatus".
    /// </summary>
    public class ClusterDetails
    {
        [JsonProperty("clusterid")]
        public int ClusterId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("lightenabled")]
        public bool LightEnabled { get; set; }

        [JsonProperty("intensity")]
        public int Intensity { get; set; }
    }
}
