/*
 * Newtonsoft model for one item from the assets endpoint: an id, building and floor names, float
 * x/y/z coordinates and an integer last-seen value, each read from its lowercase JSON key.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class Asset
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("building")]
        public string Building { get; set; }

        [JsonProperty("floor")]
        public string Floor { get; set; }

        [JsonProperty("x")]
        public float X { get; set; }

        [JsonProperty("y")]
        public float Y { get; set; }

        [JsonProperty("z")]
        public float Z { get; set; }

        [JsonProperty("lastseen")]
        public int LastSeen { get; set; }
    }
}
