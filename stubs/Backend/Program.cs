// Stand-in for the Comfort app's backend (the host that WvSmartbuildingClient names; the app's
// setting COMFORT_BACKEND points it here). It serves the accounts, rooms, temperature deltas and
// logs of a JSON data file (backend.json, or --data=FILE) with the project's own models, keeps
// what the posts change while it runs, and logs each light and temperature post for the account
// that the bearer token names.
// Start: dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5090
using Cyremex.SmartBuildings.SensorClient.Models;
using Newtonsoft.Json;

var app = WebApplication.CreateBuilder(args).Build();
var data = JsonConvert.DeserializeObject<BackendData>(File.ReadAllText(app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "backend.json")))!;

IResult Json(object? value)
{
    lock (data)
    {
        return value is null ? Results.NotFound() : Results.Text(JsonConvert.SerializeObject(value), "application/json");
    }
}

Account? Caller(HttpRequest request) =>
    data.Accounts.FirstOrDefault(a => request.Headers.Authorization == $"Bearer {a.User}");

async Task<T> Body<T>(HttpRequest request) =>
    JsonConvert.DeserializeObject<T>(await new StreamReader(request.Body).ReadToEndAsync())!;

Room? RoomOf(int clusterId) => data.Rooms.FirstOrDefault(r => r.Clusters?.Any(c => c.ClusterId == clusterId) == true);

// Applies a change to a known cluster and logs it for the caller.
IResult Change(HttpRequest request, int clusterId, Action apply, Log log)
{
    var room = RoomOf(clusterId);
    if (room is null)
    {
        return Results.NotFound();
    }

    var caller = Caller(request);
    lock (data)
    {
        apply();
        log.User = caller?.User;
        log.Company = caller?.Company;
        log.Timestamp = DateTime.UtcNow;
        log.ClusterId = clusterId;
        log.Room = room.Name;
        data.Logs.Add(log);
    }

    return Results.Ok();
}

app.MapGet("/api/authorization", (HttpRequest request) => Results.Text(Caller(request)?.Authorized == true ? "true" : "false"));

app.MapGet("/api/rooms", () => Json(data.Rooms));

app.MapGet("/api/rooms/{clusterId:int}/details", (int clusterId) =>
    Json(RoomOf(clusterId)?.Clusters.First(c => c.ClusterId == clusterId)));

app.MapPost("/api/rooms/{clusterId:int}/light", async (int clusterId, HttpRequest request) =>
{
    var posted = await Body<ClusterDetails>(request);
    var cluster = RoomOf(clusterId)?.Clusters.First(c => c.ClusterId == clusterId);
    return Change(request, clusterId, () =>
    {
        cluster!.LightEnabled = posted.LightEnabled;
        cluster.Intensity = posted.Intensity;
    }, new Log { Action = posted.LightEnabled ? LogAction.LightOn : LogAction.LightOff, Intensity = posted.Intensity });
});

app.MapGet("/api/rooms/{clusterId:int}/temperature", (int clusterId) =>
    Json(data.Temperatures.TryGetValue(clusterId, out var delta) ? new Temperature { Delta = delta } : null));

app.MapPost("/api/rooms/{clusterId:int}/temperature", async (int clusterId, HttpRequest request) =>
{
    var posted = await Body<Temperature>(request);
    return Change(request, clusterId, () => data.Temperatures[clusterId] = posted.Delta,
        new Log { Action = LogAction.HeatingChange, Temperature = posted.Delta });
});

app.MapGet("/api/logs", () => Json(data.Logs));

app.Run();

internal class Account
{
    public string User { get; set; } = "";

    public string Company { get; set; } = "";

    public bool Authorized { get; set; }
}

internal class BackendData
{
    public List<Account> Accounts { get; set; } = new();

    public List<Room> Rooms { get; set; } = new();

    public Dictionary<int, double> Temperatures { get; set; } = new();

    public List<Log> Logs { get; set; } = new();
}
