/*
 * Describes a room as read from JSON, with its details, capacity, an Equipment flag set and its
 * light clusters. The Has* properties derive booleans from those flags and are left out of JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    public class Room
    {
        /// <summary>
        /// For example, an equipment value of 5 sets TvBeamer and Lync, so HasTvBeamer and HasLync
        /// are true and HasComputer and HasNetwork are false.
        /// </summary>
        [JsonIgnore]
        public bool HasTvBeamer => Equipment.HasFlag(Equipment.TvBeamer);

        [JsonIgnore]
        public bool HasLync => Equipment.HasFlag(Equipment.Lync);

        [JsonIgnore]
        public bool HasNetwork => Equipment.HasFlag(Equipment.Network);

        [JsonIgnore]
        public bool HasComputer => Equipment.HasFlag(Equipment.Computer);

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("capacity")]
        public int Capacity { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("equipment")]
        public Equipment Equipment { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// The JSON key "lightstatus" fills Clusters, so the property name differs from the wire
        /// name.
        /// </summary>
        [JsonProperty("lightstatus")]
        public IEnumerable<ClusterDetails> Clusters { get; set; }

        [JsonProperty("level")]
        public string Level { get; set; }
    }
}
