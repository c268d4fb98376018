/*
 * Body posted by SetTemperature, written as {"value": number}.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class Temperature
    {
        [JsonProperty("value")]
        public double Value { get; set; }
    }
}
