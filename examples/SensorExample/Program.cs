// What a caller of the sensor library does (jobs 12 and 13): reads islands and temperatures, then
// switches a light, sets its intensity and a temperature, and reads them back.
// Usage: SensorExample [endpoint] [user] [password]; the defaults are those of stubs/SensorService.
using BraleTo.SensorClient;

var settings = new SensorSettings
{
    Endpoint = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/",
    Username = args.Length > 1 ? args[1] : "sensors",
    Password = args.Length > 2 ? args[2] : "office-2 floors",
};

using var client = new Client(settings);

foreach (var island in await client.GetIslands())
{
    Console.WriteLine($"Island {island.Id}: locations {string.Join(", ", island.Locations)}, light {island.LightStatus} at {island.LightIntensity}");
}

string Show(IEnumerable<BraleTo.SensorClient.Models.Measurement> measurements) =>
    string.Join(", ", measurements.Select(m => $"{m.Value} at {m.TimeStamp}"));

Console.WriteLine($"Location 11 temperature from 1700000000 to 1700003600: {Show(await client.GetTemperature(11, 1700000000, 1700003600))}");
Console.WriteLine($"Temperature over all locations: {Show(await client.GetRecentTemperature())}");

await client.SwitchLightStatus(2, true);
await client.SetLightIntensity(2, 60);
var changed = await client.GetIsland(2);
Console.WriteLine($"Island 2 light switched {changed.LightStatus}, intensity {changed.LightIntensity}");

await client.SetTemperature(2, 1.5);
Console.WriteLine($"Island 2 temperature set to 1.5, read back {await client.GetTemperatureDelta(2)}");
