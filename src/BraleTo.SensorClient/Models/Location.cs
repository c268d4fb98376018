/*
 * Model for one item from the locations endpoints: id, name, building, floor, float coordinates
 * and an integer type code, each read from its lowercase JSON key.
 */
using Newtonsoft.Json;
using System;

namespace BraleTo.SensorClient.Models
{
    public class Location
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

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

        [JsonProperty("type")]
        public int Type { get; set; }
    }
}
