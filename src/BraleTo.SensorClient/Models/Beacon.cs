/*
 * Model for one item from the beacons endpoint. It holds a position, uuid/major/minor identifiers,
 * a tx value and an on/off status.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BraleTo.SensorClient.Models
{
    public class Beacon
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("x")]
        public float X { get; set; }

        [JsonProperty("y")]
        public float Y { get; set; }

        [JsonProperty("z")]
        public float Z { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("major")]
        public int Major { get; set; }

        [JsonProperty("minor")]
        public int Minor { get; set; }

        [JsonProperty("tx")]
        public int Tx { get; set; }

        /// <summary>
        /// Read as the strings "on" or "off" through Status's EnumMember values. Any other string
        /// fails deserialization, and GetOrDefault turns that into its generic exception.
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public Status Status { get; set; }
    }
}
