/*
 * Wraps the temperature delta read from the JSON "delta" field.
 */
using Newtonsoft.Json;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    public class Temperature
    {
        [JsonProperty("delta")]
        public double Delta { get; set; }
    }
}
