/*
 * Starts an HttpListener on a free loopback port and writes that address into the test
 * executable's ApiBaseURL app setting, so that each WebApiClient built afterwards talks to it. A
 * background loop records the method, path with query, content type, body and Authorization header
 * of every request, then replies with the status and body last set by Answer. The tests check both
 * the requests sent and how the client treats success, failure and 401 replies.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using TimeLogger.Data.Entities.ViewModels;
using TimeLogger.Wpf.Client.Api_Client;
using Xunit;

namespace TimeLogger.Tests
{
    /// <summary>
    /// WebApiClient against a listener on this machine, which ApiBaseURL is pointed at.
    /// </summary>
    public class WebApiClientTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// One entry per request, in arrival order. Tests index it by the position of the call
        /// within the test.
        /// </summary>
        private readonly List<(string Method, string Path, string ContentType, string Body, string Authorization)> _requests = new();
        private int _status = 200;
        private string _answer = "";

        public WebApiClientTests()
        {
            // Port 0 makes the system pick a free port. The port is read back, then released so
            // that the listener can take it.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            _listener.Prefixes.Add($"http://localhost:{port}/");
            _listener.Start();
            // The serving loop runs on a pool thread for the lifetime of the listener, and its
            // task is discarded.
            _ = Task.Run(Serve);

            // Replaces the setting in the saved config file, then refreshes the cached section,
            // because ConfigurationManager would otherwise keep returning the old value.
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("ApiBaseURL");
            config.AppSettings.Settings.Add("ApiBaseURL", $"http://localhost:{port}/");
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
        }

        public void Dispose()
        {
            // Stops the listener so that each test's port is given up when the test finishes.
            _listener.Close();
        }

        private async Task Serve()
        {
            while (true)
            {
                var context = await _listener.GetContextAsync();
                var request = context.Request;
                // Reads the whole body before replying. A GET or a DELETE records an empty string.
                var body = new StreamReader(request.InputStream).ReadToEnd();
                _requests.Add((request.HttpMethod, request.Url.PathAndQuery, request.ContentType, body, request.Headers["Authorization"]));
                // Each reply carries the status and body from the latest Answer call, labelled as
                // JSON whatever the status.
                var bytes = Encoding.UTF8.GetBytes(_answer);
                context.Response.StatusCode = _status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Sets the reply for every following request until it is called again.
        /// </summary>
        private void Answer(int status, string body)
        {
            _status = status;
            _answer = body;
        }

        [Fact]
        public async Task GetAllAndGetReturnTheBodyOnSuccessAndThrowTheServerTextOtherwise()
        {
            // On success the body is parsed into the requested type. A failing status throws an
            // exception whose message is the server's text, for 500 as for 404.
            var client = new WebApiClient();
            Answer(200, "[{\"Id\":3,\"Title\":\"Site\"}]");
            var projects = await client.GetAll<ProjectViewModel>("api/Projects");
            Assert.Equal("Site", Assert.Single(projects).Title);
            Answer(200, "{\"Id\":4,\"StopTime\":null}");
            Assert.Equal(4, (await client.Get<TimeLogViewModel>("api/TimeLogs/4")).Id);
            // Index 1 is the Get call, the second request of this test.
            Assert.Equal(("GET", "/api/TimeLogs/4"), (_requests[1].Method, _requests[1].Path));

            Answer(500, "Project store is down");
            Assert.Equal("Project store is down", (await Assert.ThrowsAsync<Exception>(() => client.GetAll<ProjectViewModel>("api/Projects"))).Message);
            Answer(404, "No such log");
            Assert.Equal("No such log", (await Assert.ThrowsAsync<Exception>(() => client.Get<TimeLogViewModel>("api/TimeLogs/9"))).Message);
        }

        [Fact]
        public async Task PostPutAndDeleteThrowOnlyOnUnauthorizedAndHandOtherFailuresBack()
        {
            // A 400 reply is handed back as the response for the caller to inspect. Only 401
            // throws, with the server's text as the message.
            var client = new WebApiClient();
            var log = new TimeLogViewModel { Id = 5, Description = "Fixing" };
            Answer(400, "Invalid log");
            Assert.Equal(HttpStatusCode.BadRequest, (await client.Post("api/TimeLogs", log)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.Put("api/TimeLogs/5", log)).StatusCode);
            Assert.Equal(HttpStatusCode.BadRequest, (await client.Delete("api/TimeLogs/5", log)).StatusCode);
            // Indexes 0 to 2 are the Post, Put and Delete calls above, in that order.
            Assert.Contains("\"Description\":\"Fixing\"", _requests[0].Body);
            Assert.Equal(("PUT", "/api/TimeLogs/5"), (_requests[1].Method, _requests[1].Path));
            Assert.Contains("\"Id\":5", _requests[1].Body);
            // Delete sends the URL alone.
            Assert.Equal(("DELETE", ""), (_requests[2].Method, _requests[2].Body));

            Answer(401, "Authorization has been denied");
            Assert.Equal("Authorization has been denied", (await Assert.ThrowsAsync<Exception>(() => client.Post("api/TimeLogs", log))).Message);
            await Assert.ThrowsAsync<Exception>(() => client.Put("api/TimeLogs/5", log));
            await Assert.ThrowsAsync<Exception>(() => client.Delete("api/TimeLogs/5", log));
        }

        [Fact]
        public async Task GetTokenPostsThePasswordGrantFormEncodedAndHandsBackARefusal()
        {
            // The password holds an ampersand, which must reach the form body escaped, as %26, so
            // that it cannot split the fields.
            var login = new LoginViewModel { Email = "ann@example.com", Password = "p&ss" };
            Answer(400, "{\"error\":\"invalid_grant\",\"error_description\":\"The user name or password is incorrect.\"}");
            // A refused grant still parses the 400 body into the token type, so the caller gets
            // the error description.
            var (accepted, refusal) = await new WebApiClient().GetToken<TokenViewModel>("token", login);
            Assert.False(accepted);
            Assert.Equal("The user name or password is incorrect.", refusal.ErrorDescription);
            Assert.Equal(("POST", "application/x-www-form-urlencoded"), (_requests[0].Method, _requests[0].ContentType));
            Assert.Equal("grant_type=password&username=ann%40example.com&password=p%26ss", _requests[0].Body);

            Answer(200, "{\"access_token\":\"abc\",\"token_type\":\"bearer\"}");
            var (signedIn, token) = await new WebApiClient().GetToken<TokenViewModel>("token", login);
            Assert.True(signedIn);
            Assert.Equal("abc", token.AccessToken);
        }

        [Fact]
        public async Task SendsTheBearerTokenHeldInAccountAccessWhenItWasBuilt()
        {
            try
            {
                // The token is read when the client is built. Replacing AccountAccess.TokenInfo
                // afterwards leaves the header at the first value.
                AccountAccess.TokenInfo = new TokenViewModel { AccessToken = "first" };
                var client = new WebApiClient();
                AccountAccess.TokenInfo = new TokenViewModel { AccessToken = "second" };
                Answer(200, "[]");
                await client.GetAll<ProjectViewModel>("api/Projects");
                Assert.Equal("Bearer first", _requests[0].Authorization);
            }
            finally
            {
                // Cleared so that clients built by later tests send no token.
                AccountAccess.TokenInfo = null;
            }
        }
    }
}
