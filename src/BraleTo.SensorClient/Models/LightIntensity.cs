/*
 * Body posted by SetLightIntensity, holding the intensity and a return_address string.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class LightIntensity
    {
        [JsonProperty("intensity")]
        public int Intensity { get; set; }

        [JsonProperty("return_address")]
        public string ReturnAddress { get; set; }
    }
}
