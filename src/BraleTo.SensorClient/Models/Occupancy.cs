/*
 * Model of an occupancy reading: a location id, an integer last-updated value and a value kept as
 * a string.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class Occupancy
    {
        [JsonProperty("location_id")]
        public int LocationId { get; set; }

        [JsonProperty("last_updated")]
        public int LastUpdated { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}
