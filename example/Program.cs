/*
 * Runs the example site: registers an HTTP caller aimed at the ContentServer address, the guest
 * and host API clients, the three render services and a layout editor, then serves App as Razor
 * components.
 */
using Example.Components;
using ZenlaNia.Core.ContentManagement.Shared;
using ZenlaNia.Core.ContentManagement.Shared.Clients;
using ZenlaNia.Core.ContentManagement.Shared.Components.Layouts;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;
using ZenlaNia.Core.Shared;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorComponents();
// The base address is read when a caller is first created, so a missing ContentServer setting
// makes new Uri throw at that point rather than at startup.
builder.Services.AddHttpClient<IHttpClientCaller, HttpClientCaller>(client => client.BaseAddress = new Uri(builder.Configuration["ContentServer"]!));
builder.Services.AddScoped<IContentManagementGuestApi, ContentManagementGuestApiClient>();
builder.Services.AddScoped<IContentManagementApi, ContentManagementApiClient>();
builder.Services.AddScoped<IRenderTraderComponentService, RenderTraderComponentService>();
builder.Services.AddScoped<IRenderTraderLayoutService, RenderTraderLayoutService>();
builder.Services.AddScoped<IRenderContentSlotService, RenderContentSlotService>();
builder.Services.AddScoped<ILayoutEditor, DummyProvider>();

var app = builder.Build();
app.UseAntiforgery();
app.MapRazorComponents<App>();
app.Run();
