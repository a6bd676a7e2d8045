/*
 * Gives bUnit tests a host for the library with no real server. RecordingHandler stands in for the
 * content server: it records the method, path with query, and body of each request, then replies
 * through a replaceable Answer function. AddContentServices registers the API clients, render
 * services, layout editor and editing service over a caller built on that handler, and returns the
 * handler so tests can inspect requests or change the answer. Template builds a compiled
 * configuration that holds one template.
 */
using System.Net;
using System.Net.Http.Json;
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using ZenlaNia.Core.ContentManagement.Shared.Clients;
using ZenlaNia.Core.ContentManagement.Shared.Components.Layouts;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using ZenlaNia.Core.ContentManagement.Shared.Services.Render;
using ZenlaNia.Core.ContentManagement.Shared.Tests.Components;
using ZenlaNia.Core.Shared;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    /// <summary>
    /// Stands in for the content server: records each request and answers it.
    /// </summary>
    public class RecordingHandler : HttpMessageHandler
    {
        /// <summary>
        /// Requests are kept in arrival order, and Body is null when the request carries no
        /// content.
        /// </summary>
        public List<(HttpMethod Method, string Path, string? Body)> Requests { get; } = new();
        /// <summary>
        /// By default every request gets a 204 No Content reply until a test replaces this
        /// function.
        /// </summary>
        public Func<HttpResponseMessage> Answer { get; set; } = () => new HttpResponseMessage(HttpStatusCode.NoContent);

        public static HttpResponseMessage Json(object value)
        {
            // Serialising with the value's runtime type includes every property of the actual
            // object, not only those of the static type.
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = JsonContent.Create(value, value.GetType()) };
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync(cancellationToken);
            // PathAndQuery leaves out scheme and host, so tests can compare relative paths such as
            // a path with its query string.
            Requests.Add((request.Method, request.RequestUri!.PathAndQuery, body));
            // Answer runs once per request, so each request gets its own response message.
            return Answer();
        }

        public HttpClientCaller Caller()
        {
            // The base address lets the clients' relative request URIs resolve through this
            // handler.
            return new HttpClientCaller(new HttpClient(this) { BaseAddress = new Uri("http://content.test/") });
        }
    }

    public class TestLayoutEditor : ILayoutEditor
    {
        public Type Editor => typeof(LayoutEditorComponent);
    }

    public static class HostServices
    {
        /// <summary>
        /// Registers the library's classes as a host does, over a handler that answers every
        /// content page request with the given content.
        /// </summary>
        public static RecordingHandler AddContentServices(this BunitContext context, ContentPageResponse content)
        {
            // Every request, whatever its path, is answered with the same content serialised
            // again.
            var handler = new RecordingHandler { Answer = () => RecordingHandler.Json(content) };
            // A single caller is shared by all scopes, so every client's requests land in this one
            // handler's list.
            context.Services.AddSingleton<IHttpClientCaller>(handler.Caller());
            context.Services.AddScoped<IContentManagementGuestApi, ContentManagementGuestApiClient>();
            context.Services.AddScoped<IContentManagementApi, ContentManagementApiClient>();
            context.Services.AddScoped<IRenderTraderComponentService, RenderTraderComponentService>();
            context.Services.AddScoped<IRenderTraderLayoutService, RenderTraderLayoutService>();
            context.Services.AddScoped<IRenderContentSlotService, RenderContentSlotService>();
            context.Services.AddScoped<ILayoutEditor, TestLayoutEditor>();
            context.Services.AddScoped<ContentManagementEditingService>();
            return handler;
        }

        public static CompiledTraderComponentConfiguration Template(string scope, string content)
        {
            // The single template is named after the scope.
            return new CompiledTraderComponentConfiguration { Scope = scope, Templates = new() { new Template { Name = scope, Content = content } } };
        }
    }
}
