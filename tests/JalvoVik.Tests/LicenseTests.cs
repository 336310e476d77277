/*
 * Tests the licence client against a local HTTP listener that answers every request with 401 and
 * an empty body. Each client call must return its refused value, and the start-up check must give
 * the trial version after a fixed sequence of requests. The same file also covers the
 * string-to-enum converter, the password-based crypto helper, and the Aspose licence fetch, which
 * must leave no cache files. The listener keeps a list of "METHOD path" strings that both its
 * worker thread and the test read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using JalvoVik.License;
using Lib;
using Xunit;

namespace JalvoVik.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// A licence server that refuses every request (401, empty body) and records "METHOD path".
        /// </summary>
        private sealed class RefusingListener : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Thread _thread;
            public readonly List<string> Requests = new List<string>();
            public string Url { get; }

            public RefusingListener(int port = 0)
            {
                // Port 0 asks the OS for a free port. The probe reads that port and releases it so
                // the HttpListener can bind it.
                if (port == 0)
                {
                    var probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                }
                // HttpListener prefixes must end with a slash.
                Url = $"http://127.0.0.1:{port}/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                _thread = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            var context = _listener.GetContext();
                            // The lock guards the list shared with the test thread.
                            lock (Requests) Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                            context.Response.StatusCode = 401;
                            context.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // GetContext throws once Dispose closes the listener.
                    }
                });
                _thread.Start();
            }

            /// <summary>
            /// Closing the listener makes the blocked GetContext throw, which ends the loop. Join
            /// then waits for the thread, so no request is recorded after Dispose returns.
            /// </summary>
            public void Dispose()
            {
                _listener.Close();
                _thread.Join();
            }
        }

        [Fact]
        public void StartCheckGivesTrialAndTriesTokenAndLicenceTwice()
        {
            using var server = new RefusingListener();
            // All client routes sit under the api/ prefix of the listener's URL.
            var client = new LicenseApiClient(new LicenseAuthService(server.Url + "api/"));

            Assert.Equal(ToolVersion.TrialWindowsOST_and_OLMToPST1, Program.GetToolVersion(client, "user"));

            // Demo stops the check before any module request.
            var token = "POST /api/Auth/Token";
            var licence = $"GET /api/Licences/user/Tools/{CToolDetails.ToolId}";
            // Assert.Equal compares order and length, so exactly these four requests are expected,
            // token then licence, twice over.
            Assert.Equal(new[] { token, licence, token, licence }, server.Requests);
        }

        [Fact]
        public async Task EveryCallFallsBackWhenRefused()
        {
            using var server = new RefusingListener();
            var client = new LicenseApiClient(new LicenseAuthService(server.Url + "api/"));

            // Each call gets a 401 and must return its fallback: Demo, NotSubscribed, Failed or
            // false.
            Assert.Equal(LicenseTier.Demo, await client.GetLicenceStatus("u", 1));
            Assert.Equal(ModuleLicenseType.NotSubscribed, await client.GetModuleVersion("u", "1", "2"));
            Assert.Equal(ItemStatus.Failed, await client.Addfileforlicense("u", "1", "2", "3"));
            Assert.False(await client.AddItemStorageAsync("u", "1", "2", "3", new ItemRequest()));
            Assert.False(await client.UpdateStorageAsync("u", "1", "2", "3", new ItemRequest()));
            Assert.False(await client.UpdateStorageAsync("u", "1", "2", new ItemRequest()));
            Assert.False(await client.GenerateSubscriptionRequestAsync("u", "1", new List<SubscriptionRequest>()));
        }

        [Fact]
        public void ConvertStringEnumTrimsIgnoresCaseAndFallsBack()
        {
            var convert = new ConvertStringEnum();

            // Surrounding quotes and spaces are stripped and case is ignored before matching. The
            // test expects "2", "unknown" and "{}" to give Demo, NotSubscribed and Failed.
            Assert.Equal(LicenseTier.Professional, convert.ConvertStringToLicenseTier("\"Professional\""));
            Assert.Equal(LicenseTier.Demo, convert.ConvertStringToLicenseTier("2"));
            Assert.Equal(ModuleLicenseType.Subscribed, convert.ConvertStringToModuleLicenseType(" subscribed "));
            Assert.Equal(ModuleLicenseType.NotSubscribed, convert.ConvertStringToModuleLicenseType("unknown"));
            Assert.Equal(ItemStatus.Added, convert.ConvertStringToItemStatus(" \"ADDED\" "));
            Assert.Equal(ItemStatus.Failed, convert.ConvertStringToItemStatus("{}"));
        }

        [Fact]
        public void CryptoRoundTripsOnlyUnderTheSamePassword()
        {
            var cipher = CCryptoHelper.Encrypt("licence text", "pw");

            Assert.Equal("licence text", CCryptoHelper.Decrypt(cipher, "pw"));
            // A wrong password must raise an exception, not return altered text.
            Assert.ThrowsAny<Exception>(() => CCryptoHelper.Decrypt(cipher, "other"));
        }

        [Fact]
        public void AsposeLicenseGivesNoLicenceAndNoCacheWhenRefused()
        {
            // The listener must bind the exact port from AsposeLicenseUrl in App.config, because
            // that is where AsposeLicense.Get connects.
            var url = new Uri(ConfigurationManager.AppSettings["AsposeLicenseUrl"]);
            using var server = new RefusingListener(url.Port);
            var sal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "SAL");

            Assert.True(string.IsNullOrEmpty(AsposeLicense.Get()));
            Assert.Contains("GET " + url.AbsolutePath, server.Requests);
            // A refused fetch must leave neither m01.txt nor m02.txt in the SAL folder under the
            // system directory.
            Assert.False(File.Exists(Path.Combine(sal, "m01.txt")));
            Assert.False(File.Exists(Path.Combine(sal, "m02.txt")));
        }
    }
}
