/*
 * Room equipment as bit flags; for example, 5 means TvBeamer plus Lync.
 */
using System;

namespace Cyremex.SmartBuildings.SensorClient.Models
{
    [Flags]
    public enum Equipment
    {
        TvBeamer = 1,

        Computer = 2,

        Lync = 4,

        Network = 8,
    }
}
