/*
 * A single timestamp/value sample, the element type of every measurement read in Client.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class Measurement
    {
        [JsonProperty("timestamp")]
        public int TimeStamp { get; set; }

        [JsonProperty("value")]
        public float Value { get; set; }
    }
}
