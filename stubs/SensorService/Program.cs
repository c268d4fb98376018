// Stand-in for the building-sensor REST service that BraleTo.SensorClient.Client calls (the host
// that SensorSettings.Endpoint names). It serves the islands, locations, assets, beacons,
// measurements and bacnet objects of a JSON data file (sensors.json, or --data=FILE) behind Basic
// authentication, and keeps what the POST routes change while it runs.
// Start: dotnet run --project stubs/SensorService -- --urls http://127.0.0.1:5080
using System.Text;
using System.Text.Json.Nodes;

var app = WebApplication.CreateBuilder(args).Build();
var data = JsonNode.Parse(File.ReadAllText(app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "sensors.json")))!;
var credentials = "Basic " + Convert.ToBase64String(Encoding.Latin1.GetBytes($"{data["user"]}:{data["password"]}"));

app.Use(async (context, next) =>
{
    if (context.Request.Headers.Authorization != credentials)
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }

    await next();
});

IResult Json(JsonNode? node)
{
    lock (data)
    {
        return node is null ? Results.NotFound() : Results.Text(node.ToJsonString(), "application/json");
    }
}

JsonNode? Find(string list, int id) => data[list]!.AsArray().FirstOrDefault(item => (int)item!["id"]! == id);

// Sets one field of an island, or of its bacnet object, from a field of the posted body.
IResult Set(JsonNode? target, string field, JsonObject body, string bodyField)
{
    if (target is null)
    {
        return Results.NotFound();
    }

    lock (data)
    {
        target[field] = body[bodyField]?.DeepClone();
    }

    return Results.Ok();
}

foreach (var list in new[] { "islands", "locations", "assets", "beacons" })
{
    app.MapGet($"/{list}", () => Json(data[list]));
    app.MapGet($"/{list}/{{id:int}}", (int id) => Json(Find(list, id)));
}

// "recent" reads every location; from and to are inclusive bounds, each left out meaning no bound.
app.MapGet("/locations/{location}/{kind:regex(^(temperature|humidity|lightintensity|co2|movement)$)}",
    (string location, string kind, int? from, int? to) =>
    {
        var byLocation = data["measurements"]!.AsObject();
        if (location != "recent" && !byLocation.ContainsKey(location))
        {
            return Results.NotFound();
        }

        var values = byLocation.Where(entry => location == "recent" || entry.Key == location)
                               .SelectMany(entry => entry.Value?[kind]?.AsArray() ?? new JsonArray())
                               .Where(m => (from is null || (int)m!["timestamp"]! >= from) && (to is null || (int)m!["timestamp"]! <= to));
        return Json(new JsonArray(values.Select(m => m!.DeepClone()).ToArray()));
    });

app.MapPost("/islands/{id:int}/light/status", (int id, JsonObject body) => Set(Find("islands", id), "light_status", body, "status"));
app.MapPost("/islands/{id:int}/light/intensity", (int id, JsonObject body) => Set(Find("islands", id), "light_intensity", body, "intensity"));
app.MapPost("/islands/{id:int}/bacnet/temperature", (int id, JsonObject body) => Set(data["bacnet"]![id.ToString()], "LastSetpointCmd", body, "value"));
app.MapGet("/islands/{id:int}/bacnetobject", (int id) => Json(data["bacnet"]![id.ToString()]));

app.Run();
