/*
 * Model of one island from the islands endpoints, with the ids of its locations and its current
 * light intensity and status. Client returns it wherever an ICluster is requested.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using Cyremex.SmartBuildings.SensorClient;

namespace BraleTo.SensorClient.Models
{
    public class Island : ICluster
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("locations")]
        public int[] Locations { get; set; }

        [JsonProperty("light_intensity")]
        public int LightIntensity { get; set; }

        [JsonProperty("light_status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public IslandLightStatus LightStatus { get; set; }

        /// <summary>
        /// True only for On, so Off and Busy both read as disabled. JsonIgnore keeps this computed
        /// value out of the JSON.
        /// </summary>
        [JsonIgnore]
        public bool Enabled => this.LightStatus == IslandLightStatus.On;
    }

    public enum IslandLightStatus
    {
        [EnumMember(Value = "on")]
        On,

        [EnumMember(Value = "off")]
        Off,

        [EnumMember(Value = "busy")]
        Busy
    }
}
