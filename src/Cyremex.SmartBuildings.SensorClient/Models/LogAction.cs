/*
 * Kinds of logged actions, including rejected light toggles and heating changes. EnumMember gives
 * each kind the snake_case name that serializers honouring the attribute write.
 */
using System.Runtime.Serialization;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    public enum LogAction
    {
        [EnumMember(Value = "light_off")]
        LightOff,

        [EnumMember(Value = "light_on")]
        LightOn,

        [EnumMember(Value = "heating_change")]
        HeatingChange,

        [EnumMember(Value = "invalid_light_toggle")]
        InvalidLightToggle,

        [EnumMember(Value = "invalid_heating_change")]
        InvalidHeatingChange,
    }
}
