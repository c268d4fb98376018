/*
 * On/off status used by Beacon and LightStatus. EnumMember supplies the "on" and "off" strings
 * that StringEnumConverter reads and writes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace BraleTo.SensorClient.Models
{
    public enum Status
    {
        [EnumMember(Value = "on")]
        On,

        [EnumMember(Value = "off")]
        Off
    }
}
