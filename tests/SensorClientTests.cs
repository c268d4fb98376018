/*
 * Tests the sensor service client against a separate SensorService process that one fixture starts
 * for the whole class and stops when the class is done. Each test opens and disposes its own
 * Client. The tests cover reads, the light and temperature writes, timestamp filtering and the
 * results of failed calls. SensorIdentifierTests check how the cluster id is read from a Bluetooth
 * advertisement and which record lists count as sensors.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BraleTo.SensorClient;
using BraleTo.SensorClient.Models;
using Cyremex.SmartBuildings.SensorClient;
using Xunit;

namespace Comfort.Tests
{
    public sealed class SensorServiceFixture : IDisposable
    {
        /// <summary>
        /// The service process starts in the StandIn constructor and is killed by Dispose at the
        /// end of the class.
        /// </summary>
        public StandIn Service { get; } = new StandIn("SensorService");

        /// <summary>
        /// The default password is the one the service accepts; any other password makes calls
        /// return null.
        /// </summary>
        public Client Connect(string password = "office-2 floors") =>
            new Client(new SensorSettings { Endpoint = Service.Url, Username = "sensors", Password = password });

        public void Dispose() => Service.Dispose();
    }

    public class SensorClientTests : IClassFixture<SensorServiceFixture>
    {
        private readonly SensorServiceFixture fixture;

        public SensorClientTests(SensorServiceFixture fixture) => this.fixture = fixture;

        [Fact]
        public async Task ReadsIslandsLocationsAssetsBeaconsAndMeasurements()
        {
            using (var client = fixture.Connect())
            {
                Assert.Equal(new[] { 1, 2, 3 }, (await client.GetIslands()).Select(i => i.Id));
                Assert.Equal(new[] { 21 }, (await client.GetIsland(2)).Locations);
                Assert.Equal("Meeting 2.02", (await client.GetLocation(22)).Name);
                Assert.Equal(4, (await client.GetLocations()).Length);
                Assert.Equal("2", (await client.GetAsset(502)).Floor);
                Assert.Equal(2, (await client.GetAssets()).Length);
                Assert.Equal(new[] { Status.On, Status.Off }, (await client.GetBeacons()).Select(b => b.Status));

                Assert.Equal(new[] { 21.5f, 22f, 22.5f }, (await client.GetTemperature(11)).Select(m => m.Value));
                Assert.Equal(new[] { 42.5f, 45f, 46.5f }, (await client.GetHumidity(12)).Select(m => m.Value));
                Assert.Equal(new[] { 299f, 419f, 509f }, (await client.GetLightIntensity(21)).Select(m => m.Value));
                Assert.Equal(new[] { 482f, 622f, 702f }, (await client.GetCo2(22)).Select(m => m.Value));
                Assert.Equal(new[] { 0f, 1f, 1f }, (await client.GetMovement(11)).Select(m => m.Value));

                Assert.Equal(12, (await client.GetRecentTemperature()).Length);
                Assert.Equal(12, (await client.GetRecentHumidity()).Length);
                Assert.Equal(12, (await client.GetRecentLightIntensity()).Length);
                Assert.Equal(12, (await client.GetRecentCo2()).Length);
                // The number of recent movement readings depends on the timestamp passed in.
                Assert.Equal(4, (await client.GetRecentMovement(1700007200)).Length);
            }
        }

        [Fact]
        public async Task SwitchesLightSetsIntensityAndTemperature()
        {
            using (var client = fixture.Connect())
            {
                // The light is switched off before the intensity is set, and the read-back shows
                // that setting the intensity did not switch it on again.
                await client.SwitchLightStatus(3, false);
                await client.SetLightIntensity(3, 20);
                // Only island 3 is changed, while the read tests check islands 1 and 2, so the
                // shared service gives the same results whatever order the tests run in.
                var island = await client.GetCluster(3);
                Assert.False(island.Enabled);
                Assert.Equal(20, island.LightIntensity);

                await client.SwitchLightStatus(3, true);
                Assert.True((await client.GetCluster(3)).Enabled);

                await client.SetTemperature(3, 1.5);
                Assert.Equal(1.5, await client.GetTemperatureDelta(3));
            }
        }

        /// <summary>
        /// A bound of 0 or a negative bound means no limit on that side, and the other bounds are
        /// inclusive. For example, from 1700003600 with to 0 keeps that reading and every later
        /// one.
        /// </summary>
        [Theory]
        [InlineData(1700000000, 1700003600, new[] { 1700000000, 1700003600 })]
        [InlineData(1700003600, 0, new[] { 1700003600, 1700007200 })]
        [InlineData(0, 1700000000, new[] { 1700000000 })]
        [InlineData(0, 0, new[] { 1700000000, 1700003600, 1700007200 })]
        [InlineData(-5, -5, new[] { 1700000000, 1700003600, 1700007200 })]
        public async Task TimestampBoundsFilterMeasurements(int from, int to, int[] expected)
        {
            using (var client = fixture.Connect())
            {
                Assert.Equal(expected, (await client.GetTemperature(11, from, to)).Select(m => m.TimeStamp));
            }
        }

        [Fact]
        public async Task NonSuccessStatusGivesNullAndZeroDelta()
        {
            using (var client = fixture.Connect())
            {
                // For an id the service does not know, the reads return null and the temperature
                // delta returns 0.
                Assert.Null(await client.GetIsland(99));
                Assert.Null(await client.GetTemperature(99));
                Assert.Equal(0, await client.GetTemperatureDelta(99));
            }
        }

        [Fact]
        public async Task WrongPasswordGivesNull()
        {
            using (var client = fixture.Connect("wrong"))
            {
                // A rejected login returns null rather than throwing.
                Assert.Null(await client.GetIslands());
            }
        }

        [Fact]
        public async Task UnreachableServiceThrows()
        {
            // Nothing listens on port 1, so the connection fails. ThrowsAsync requires the
            // exception to be exactly Exception, with the client's fixed message.
            using (var client = new Client(new SensorSettings { Endpoint = "http://127.0.0.1:1/", Username = "u", Password = "p" }))
            {
                var error = await Assert.ThrowsAsync<Exception>(() => client.GetLocations());
                Assert.Equal("Something went wrong while trying to query the sensor client.", error.Message);
            }
        }

        [Fact]
        public async Task ClustersAreTheIslandsThroughICluster()
        {
            // Typing the client as ISensorClient runs the calls through the interface's cluster
            // methods.
            using (ISensorClient client = fixture.Connect())
            {
                var clusters = await client.GetClusters();
                Assert.Equal(new[] { 1, 2 }, clusters.Take(2).Select(c => c.Id));
                Assert.True(clusters[0].Enabled);
                Assert.Equal(40, clusters[0].LightIntensity);
                Assert.Null(await client.GetCluster(99));
            }
        }
    }

    public class SensorIdentifierTests
    {
        private const string Beacon = "4C-00-02-15-F7-82-6D-A6-4F-A2-4E-98-80-24-BC-5B-71-E0-89-3E-00-01-00-65-C5";

        /// <summary>
        /// Both methods take the advertisement's records as a list of dash-separated hex strings.
        /// </summary>
        private readonly ISensorIdentifier identifier = new SensorIdentifier();

        [Fact]
        public void ReadsTheClusterIdFromTheAdvertisementAndKeepsOnlySensors()
        {
            var records = new[] { "02-01-06", Beacon };
            Assert.Equal(0x65, identifier.GetSensorIdentifierForAndroid(records));
            Assert.True(identifier.GetSensorFilterForAndroid(records));
        }

        [Fact]
        public void ShortPayloadGivesZeroAndMalformedGivesNull()
        {
            // A record that stops after its first four bytes gives 0, a record with a non-hex byte
            // gives null, and a list without the beacon record gives null.
            Assert.Equal(0, identifier.GetSensorIdentifierForAndroid(new[] { "02-01-06", "4C-00-02-15" }));
            Assert.Null(identifier.GetSensorIdentifierForAndroid(new[] { "02-01-06", Beacon.Replace("00-65", "ZZ-65") }));
            Assert.Null(identifier.GetSensorIdentifierForAndroid(new[] { "02-01-06" }));
        }

        [Fact]
        public void FilterRejectsOtherDevices()
        {
            Assert.False(identifier.GetSensorFilterForAndroid(new[] { "02-01-06", "06-00-01-09" }));
            // A beacon record without the leading 02-01-06 record is rejected, so the filter needs
            // both records.
            Assert.False(identifier.GetSensorFilterForAndroid(new[] { Beacon }));
        }
    }
}
