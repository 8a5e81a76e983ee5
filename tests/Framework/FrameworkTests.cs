/*
 * Tests the Android framework layer against a local HttpListener on a free loopback port. They
 * cover the JSON HTTP client's retry and status-code mapping, the persistence of the settings
 * provider, resource lookup by UI culture, and the daily files of the file log. Each test gets a
 * new CoreHost, a temporary data directory and its own listener, which Dispose closes. ServeAsync
 * counts every request in _requests, so tests can tell how many requests reached the server.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Elnono.PellaNia.Framework.Core.ErrorHandling;
using Elnono.PellaNia.Framework.Core.Http;
using Elnono.PellaNia.Framework.Core.Provider;
using Elnono.PellaNia.Framework.Core.Security;
using Elnono.PellaNia.Framework.Droid.Http;
using Elnono.PellaNia.Framework.Droid.Providers;
using Elnono.PellaNia.Framework.Shared.Services;
using MemberPortal.Tests.Core;
using Xunit;

namespace MemberPortal.Tests.Framework
{
    public class FrameworkTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;
        private int _requests;

        public FrameworkTests()
        {
            // The constructor registers the container's services; the instance itself is not kept.
            new CoreHost();
            // A unique data directory keeps one test's settings and log files apart from those of
            // other tests.
            Android.App.Application.DataDir = Path.Combine(Path.GetTempPath(), "mp-" + Guid.NewGuid().ToString("N"));
            var globals = Fake<IMvxAndroidGlobals>.Create();
            globals.Answers["get_ApplicationContext"] = a => Android.App.Application.Context;
            Mvx.RegisterSingleton(globals.Object);

            _baseUrl = $"http://127.0.0.1:{FreePort()}/";
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            // Serving runs in the background for as long as the listener is open and is not
            // awaited.
            Task.Run(ServeAsync);
        }

        /// <summary>
        /// Answers /status/N with that status; /flaky fails its first request by closing the connection.
        /// </summary>
        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes GetContextAsync throw, which ends the loop.
                try { context = await _listener.GetContextAsync(); } catch { return; }
                // Interlocked, because the counter is read from the test thread while this loop
                // runs.
                Interlocked.Increment(ref _requests);
                var path = context.Request.Url.AbsolutePath;
                // "/status/404" gives 404: the eight characters of "/status/" are cut off before
                // parsing. Any other path gets 200 with a JSON session body, or "not json" for
                // /bad.
                context.Response.StatusCode = path.StartsWith("/status/") ? int.Parse(path.Substring(8)) : 200;
                using (var writer = new StreamWriter(context.Response.OutputStream))
                    writer.Write(path == "/bad" ? "not json" : "{\"FirstName\":\"Anna\"}");
            }
        }

        public void Dispose() => _listener.Close();

        /// <summary>
        /// Port 0 lets the system pick a free port, which is read and released so the HttpListener
        /// can bind it just after.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private DroidJsonHttpClient NewClient() => new DroidJsonHttpClient
        {
            Timeout = TimeSpan.FromSeconds(10),
            ClientCertificate = new TestCertificate(),
            Credentials = new WebCredentials { Username = "demo", Password = "demo" }
        };

        private class TestCertificate : ICertificate
        {
            /// <summary>
            /// A self-signed RSA certificate, valid for one day and made for each instance.
            /// </summary>
            public object Original { get; } = new CertificateRequest("CN=test", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(1));
        }

        private class FlakyClient : DroidJsonHttpClient
        {
            public int Attempts;

            /// <summary>
            /// The first attempt throws before any request is sent, so only the second attempt
            /// reaches the server.
            /// </summary>
            protected override Task<TResponse> TryGetAsync<TResponse>(Uri uri, IHttpRequestInvoker requestInvoker = null)
            {
                if (++Attempts == 1)
                    throw new IOException("aborted");
                return base.TryGetAsync<TResponse>(uri, requestInvoker);
            }
        }

        [Fact]
        public async Task GetRetriesOnceAfterAPlainFailureButNotAfterAnAppException()
        {
            var client = new FlakyClient { Timeout = TimeSpan.FromSeconds(10), ClientCertificate = new TestCertificate() };
            var session = await client.GetAsync<Elnono.MemberPortal.Contracts.DataTransferObjects.Session>(new Uri(_baseUrl + "ok"));
            Assert.Equal("Anna", session.FirstName);
            // The IOException counts as a plain failure and is retried once.
            Assert.Equal(2, client.Attempts);

            await Assert.ThrowsAsync<AuthenticationException>(() => NewClient().GetAsync<object>(new Uri(_baseUrl + "status/401")));
            // One request came from the flaky client and one from the 401 call, so the
            // AuthenticationException was not retried.
            Assert.Equal(2, _requests);
        }

        [Theory]
        [InlineData(401, typeof(AuthenticationException))]
        [InlineData(403, typeof(AuthenticationException))]
        [InlineData(404, typeof(ConfigurationException))]
        [InlineData(409, typeof(CommunicationException))]
        [InlineData(500, typeof(CommunicationException))]
        public async Task StatusCodesBecomeAppExceptions(int status, Type expected)
        {
            var error = await Record.ExceptionAsync(() => NewClient().GetAsync<object>(new Uri(_baseUrl + "status/" + status)));
            Assert.IsType(expected, error);
        }

        [Fact]
        public void SettingsSurviveANewProviderAndCanBeRemoved()
        {
            new DroidSettingsProvider().Save("answer", "42");
            var provider = new DroidSettingsProvider();
            Assert.Equal("42", provider.Load("answer"));
            provider.Remove("answer");
            // After Remove, a missing key loads as an empty string, not null, while an empty key
            // throws.
            Assert.Equal("", new DroidSettingsProvider().Load("answer"));
            Assert.Throws<ArgumentException>(() => provider.Load(""));
        }

        [Fact]
        public void ResourceKeysResolveThroughTheErrorMessagesOfTheDeviceLanguage()
        {
            var provider = new DroidResourcesProvider();
            var key = new ResourceKey { Droid = "CoreErrorMessages/Authentication_ForbiddenRequest" };
            var culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                // The same key gives the German text under de-DE and the French text under fr-FR;
                // finally restores the culture so later tests keep theirs.
                Assert.StartsWith("Für den angegebenen Benutzer", provider.GetString(key));
                CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("La requête est interdite", provider.GetString(key));
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
            // Unknown keys come back as the key text itself, also with the extra argument.
            Assert.Equal("no_such_text", provider.GetString(new ResourceKey { Droid = "no_such_text" }));
            Assert.Equal("Domain_NoSuchText", provider.GetString(new ResourceKey { Droid = "Domain_NoSuchText" }, 1));
        }

        [Fact]
        public void TheFileLogWritesTodaysFileAndRemovesOnesOlderThanTwoDays()
        {
            // HOME points into the temporary data directory, so the log's Documents folder is
            // created there.
            Environment.SetEnvironmentVariable("HOME", Android.App.Application.DataDir);
            var folder = Path.Combine(Android.App.Application.DataDir, "Documents");
            Directory.CreateDirectory(folder);
            // Files are named by date with "_Default.log"; writing removes the one from three days
            // ago and keeps the one from yesterday.
            var old = Path.Combine(folder, DateTime.Now.AddDays(-3).ToString("yyyy_MM_dd") + "_Default.log");
            var recent = Path.Combine(folder, DateTime.Now.AddDays(-1).ToString("yyyy_MM_dd") + "_Default.log");
            File.WriteAllText(old, "old");
            File.WriteAllText(recent, "recent");

            var channel = new FileLoggingChannel("test");
            channel.LogError("marker {0}", 4711);

            var today = Path.Combine(folder, DateTime.Now.ToString("yyyy_MM_dd") + "_Default.log");
            // The log may be written in the background, so the test waits up to five seconds for
            // the marker.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(today) && ReadShared(today).Contains("marker 4711"), 5000));
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets the file be read while the logger may still hold it open
            // for writing.
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(stream).ReadToEnd();
        }
    }

}
