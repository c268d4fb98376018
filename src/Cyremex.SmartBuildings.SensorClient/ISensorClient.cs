/*
 * Declares the asynchronous contract for reading light clusters and switching their lights,
 * intensity and temperature. Implementations are disposable, so callers should dispose them after
 * use.
 */
using System;
using System.Threading.Tasks;

namespace Cyremex.SmartBuildings.SensorClient
{
    public interface ICluster
    {
        int Id { get; }

        int LightIntensity { get; }

        bool Enabled { get; }
    }

    public interface ISensorClient : IDisposable
    {
        Task<ICluster> GetCluster(int id);

        Task<ICluster[]> GetClusters();

        Task SwitchLightStatus(int clusterId, bool on);

        Task SetLightIntensity(int clusterId, int intensity);

        Task SetTemperature(int clusterId, double value);

        Task<double> GetTemperatureDelta(int clusterId);
    }
}
