/*
 * Model of an island's bacnetobject response. GetTemperatureDelta reads only LastSetpointCmd from
 * it, and each other flag or last command maps to one JSON key.
 */
using Newtonsoft.Json;

namespace BraleTo.SensorClient.Models
{
    public class BacNetObject
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("hasSetpoint")]
        public bool HasSetpoint { get; set; }

        [JsonProperty("hasBlinds")]
        public bool HasBlinds { get; set; }

        [JsonProperty("hasAirco")]
        public bool HasAirco { get; set; }

        [JsonProperty("hasLock")]
        public bool HasLock { get; set; }

        /// <summary>
        /// This is the only capitalized key here. Newtonsoft still matches "lastSetpointCmd" on
        /// read, because property matching falls back to case-insensitive.
        /// </summary>
        [JsonProperty("LastSetpointCmd")]
        public double LastSetpointCmd { get; set; }

        [JsonProperty("lastBlindsCmd")]
        public bool LastBlindsCmd { get; set; }

        [JsonProperty("lastAircoCmd")]
        public int LastAircoCmd { get; set; }

        [JsonProperty("lastLockCmd")]
        public bool LastLockCmd { get; set; }
    }
}
