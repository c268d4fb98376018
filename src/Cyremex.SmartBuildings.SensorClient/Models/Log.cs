/*
 * Models one logged user action on a cluster or room, mapped to lowercase JSON keys through
 * Newtonsoft attributes.
 */
using Newtonsoft.Json;
using System;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    public class Log
    {
        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        /// <summary>
        /// The JSON form and time-zone handling of this DateTime follow the serializer's settings.
        /// </summary>
        [JsonProperty("timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// How this is written to JSON depends on the serializer's enum handling: the EnumMember
        /// names apply only when a string enum converter is used.
        /// </summary>
        [JsonProperty("action")]
        public LogAction Action { get; set; }

        [JsonProperty("clusterid")]
        public int ClusterId { get; set; }

        [JsonProperty("intensity")]
        public int Intensity { get; set; }

        [JsonProperty("temperature")]
        public double Temperature { get; set; }

        [JsonProperty("room")]
        public string Room { get; set; }
    }
}
