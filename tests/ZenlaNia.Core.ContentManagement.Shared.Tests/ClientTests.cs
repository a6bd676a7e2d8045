/*
 * Checks that ContentManagementApiClient and ContentManagementGuestApiClient build the right
 * method, path and JSON body for each call, and read replies back into models. Each test drives
 * the clients through a RecordingHandler: Answer supplies the next reply, Requests keeps what was
 * sent, and Caller() gives the IHttpClientCaller the clients are built on.
 */
using System.Text.Json;
using ZenlaNia.Core.ContentManagement.Shared.Clients;
using ZenlaNia.Core.ContentManagement.Shared.Models;
using ZenlaNia.Core.ContentManagement.Shared.Services;
using Xunit;

namespace ZenlaNia.Core.ContentManagement.Shared.Tests
{
    public class ClientTests
    {
        private readonly RecordingHandler _handler = new();
        private readonly ContentManagementApiClient _client;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own handler and
        /// an empty request list.
        /// </summary>
        public ClientTests()
        {
            _client = new ContentManagementApiClient(_handler.Caller());
        }

        [Fact]
        public async Task HostGetsSendTheirPathsAndReadTheReply()
        {
            // Each Answer is set just before its call, so every reply matches the model that call
            // reads.
            _handler.Answer = () => RecordingHandler.Json(new TraderComponentConfiguration { Scope = "a b&c", Style = "s" });
            var configuration = await _client.GetComponentConfiguration("a b&c");
            _handler.Answer = () => RecordingHandler.Json(new LayoutConfiguration { Id = "home", Schedule = new LayoutSchedule { DefaultLayout = 2 } });
            var layout = await _client.GetLayoutConfiguration("home");
            _handler.Answer = () => RecordingHandler.Json(new[] { new LibraryComponent { Name = "Hero", Scope = "hero", Native = true } });
            var library = await _client.GetLibrary();
            _handler.Answer = () => RecordingHandler.Json(new ContentSlotData { Id = "s1", DataSourceType = "FooterHandler" });
            var slot = await _client.GetContentSlot("s1");

            // Scopes go in the query string, encoded so that "a b&c" becomes a+b%26c and the &
            // cannot end the value. The slot id goes in the path itself, and the library call
            // takes no argument.
            Assert.Equal(new[]
            {
                "GET /api/Host/ContentManagement/ComponentConfiguration?scope=a+b%26c",
                "GET /api/Host/ContentManagement/LayoutConfiguration?scope=home",
                "GET /api/Host/ContentManagement/Library",
                "GET /api/Host/ContentManagement/ContentSlot/s1"
            }, _handler.Requests.Select(r => $"{r.Method} {r.Path}"));
            Assert.Equal("s", configuration!.Style);
            Assert.Equal(2, layout!.Schedule!.DefaultLayout);
            // Assert.Single also proves the array reply held exactly one entry, and that Native
            // survives the round trip.
            Assert.True(Assert.Single(library).Native);
            Assert.Equal("FooterHandler", slot!.DataSourceType);
        }

        [Fact]
        public async Task HostSavesAndSearchPostJsonBodies()
        {
            // No Answer is set for the two saves, because they send a body and read no reply; only
            // the search reads one back.
            await _client.SaveLayoutConfiguration(new LayoutConfiguration { Id = "home", Layouts = new() { new Layout { Id = 3 } } });
            await _client.SaveContentSlot(new ContentSlotData { Id = "s1", Configuration = "{}" });
            _handler.Answer = () => RecordingHandler.Json(new[] { "Returning visitors" });
            var groups = await _client.SearchExperienceGroups(new SearchRequest { SearchTerm = "visit" });

            Assert.All(_handler.Requests, r => Assert.Equal(HttpMethod.Post, r.Method));
            Assert.Equal("/api/Host/ContentManagement/SaveLayoutConfiguration", _handler.Requests[0].Path);
            Assert.Equal(3, Read<LayoutConfiguration>(_handler.Requests[0].Body).Layouts!.Single().Id);
            Assert.Equal("/api/Host/ContentManagement/SaveContentSlot", _handler.Requests[1].Path);
            Assert.Equal("{}", Read<ContentSlotData>(_handler.Requests[1].Body).Configuration);
            Assert.Equal("/api/Host/ContentManagement/SearchExperienceGroups", _handler.Requests[2].Path);
            Assert.Equal("visit", Read<SearchRequest>(_handler.Requests[2].Body).SearchTerm);
            Assert.Equal(new[] { "Returning visitors" }, groups);
        }

        [Fact]
        public async Task HostGetReadsNoContentAsNull()
        {
            // No Answer is set here, so this relies on the handler's default reply having an empty
            // body, which the caller reads as null instead of failing to parse empty JSON.
            Assert.Null(await _client.GetLayoutConfiguration("missing"));
        }

        [Fact]
        public async Task GuestPostsThePageRequestAndReadsTheResponse()
        {
            var guest = new ContentManagementGuestApiClient(_handler.Caller());
            _handler.Answer = () => RecordingHandler.Json(new ContentPageResponse { ContentSlots = { ["footer"] = "{}" } });

            var response = await guest.GetContentPage(new ContentPageRequest { ContentSlotScopes = { "footer" } });

            var request = Assert.Single(_handler.Requests);
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.Equal("/api/Guest/ContentManagement/GetContentPage", request.Path);
            // The sent body is read back as a ContentPageRequest to show that the footer scope
            // reached the server unchanged.
            Assert.Equal(new[] { "footer" }, Read<ContentPageRequest>(request.Body).ContentSlotScopes);
            Assert.Equal("{}", response!.ContentSlots["footer"]);
        }

        /// <summary>
        /// Reads a recorded body with JsonSerializerOptions.Web, the camel-case, case-insensitive
        /// defaults that JsonContent.Create also writes with, so property names match. A null body
        /// would throw here.
        /// </summary>
        private static T Read<T>(string? body)
        {
            return JsonSerializer.Deserialize<T>(body!, JsonSerializerOptions.Web)!;
        }
    }
}
