using Cyremex.SmartBuildings.SensorClient;

namespace Cyremex.SmartBuildings.SensorClient
{
    /// <summary>
    /// Contract fuer die Identifizierung von Sensoren
    /// </summary>
    public interface ISensorIdentifier
    {
        /// <summary>
        /// Gibt aufgrund von verschlüsselten Beacon-Informationen die zugehörige Sensor-Id zurück.
        /// </summary>
        /// <param name="hexValues">Verschlüsselte Informationen eines Bluetooth-Objekts</param>
        int? GetSensorIdentifierForAndroid(string[] hexValues);

        /// <summary>
        /// Prüft aufgrund von verschlüsselte Informationen, ob es sich um einen SmartBuildings-Sensor handelt.
        /// </summary>
        /// <param name="hexValues">Verschlüsselte Informationen eines Bluetooth-Objekts</param>
        bool GetSensorFilterForAndroid(string[] hexValues);
    }
}
