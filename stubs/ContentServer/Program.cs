// Stand-in for the maker's content server, which can't be had here. It serves the routes that
// ContentManagementApiClient and ContentManagementGuestApiClient call, from data held in memory
// and loaded at start from the JSON file that the DataFile setting names.
using System.Text.Json;
using ZenlaNia.Core.CommonModule.Data.EntityFramework.Interfaces;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSingleton<IDataSourceHandler, FooterDataSourceHandler>();
builder.Services.AddSingleton<DataSourceHandler>();
var app = builder.Build();

var dataFile = Path.Combine(app.Environment.ContentRootPath, app.Configuration["DataFile"] ?? "content.json");
var store = JsonSerializer.Deserialize<ContentStore>(File.ReadAllText(dataFile))!;

IResult Found(object? value) => value == null ? Results.NoContent() : Results.Ok(value);

void Save<T>(List<T> list, T record) where T : IKeyed
{
    list.RemoveAll(r => r.Id == record.Id);
    list.Add(record);
}

var host = app.MapGroup("/api/Host/ContentManagement");
host.MapGet("/ComponentConfiguration", (string scope) => Found(store.TraderComponentConfigurations.FirstOrDefault(c => c.Scope == scope)));
host.MapGet("/LayoutConfiguration", (string scope) => Found(store.LayoutConfigurations.FirstOrDefault(l => l.Id == scope)));
host.MapGet("/Library", () => store.TraderComponentConfigurations.Select(c => new LibraryComponent { Name = c.Scope, Scope = c.Scope }));
host.MapGet("/ContentSlot/{id}", (string id) => Found(store.ContentSlotDatas.FirstOrDefault(s => s.Id == id)));
host.MapPost("/SaveLayoutConfiguration", (LayoutConfiguration layout) => Save(store.LayoutConfigurations, layout));
host.MapPost("/SaveContentSlot", (ContentSlotData slot) => Save(store.ContentSlotDatas, slot));
host.MapPost("/SearchExperienceGroups", (SearchRequest request) => store.ExperienceGroups
    .Where(g => g.Name != null && g.Name.Contains(request.SearchTerm, StringComparison.OrdinalIgnoreCase))
    .Select(g => g.Name));

app.MapPost("/api/Guest/ContentManagement/GetContentPage", async (ContentPageRequest request, DataSourceHandler dataSources) =>
{
    var response = new ContentPageResponse();
    foreach (var scope in request.TraderComponentScopes)
    {
        var configuration = store.TraderComponentConfigurations.FirstOrDefault(c => c.Scope == scope);
        if (configuration != null)
        {
            response.TraderComponents[scope] = new CompiledTraderComponentConfiguration
            {
                Scope = configuration.Scope,
                Style = configuration.Style,
                Templates = configuration.Templates
            };
        }
    }
    foreach (var scope in request.TraderLayoutScopes)
    {
        var configuration = store.LayoutConfigurations.FirstOrDefault(l => l.Id == scope);
        var layout = configuration?.Layouts?.FirstOrDefault(l => l.Id == configuration.Schedule?.DefaultLayout);
        if (layout != null)
        {
            response.Layouts[scope] = layout;
        }
    }
    foreach (var scope in request.ContentSlotScopes)
    {
        var slot = store.ContentSlotDatas.FirstOrDefault(s => s.Id == scope);
        if (slot != null)
        {
            response.ContentSlots[scope] = string.IsNullOrEmpty(slot.DataSourceType)
                ? slot.Configuration ?? ""
                : JsonSerializer.Serialize(await dataSources.GetHandler(slot.DataSourceType)!.Compile(slot.Configuration ?? ""), JsonHelpers.Options);
        }
    }
    return response;
});

app.Run();

class ContentStore
{
    public List<TraderComponentConfiguration> TraderComponentConfigurations { get; set; } = new();
    public List<LayoutConfiguration> LayoutConfigurations { get; set; } = new();
    public List<ContentSlotData> ContentSlotDatas { get; set; } = new();
    public List<ExperienceGroup> ExperienceGroups { get; set; } = new();
}
