/*
 * Body posted by SwitchLightStatus. Its status is written as "on" or "off" through
 * StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BraleTo.SensorClient.Models
{
    public class LightStatus
    {
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }

        [JsonProperty("return_address")]
        public string ReturnAddress { get; set; }
    }
}
