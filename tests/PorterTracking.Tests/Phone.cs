using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace PorterTracking.Tests
{
    /// <summary>
    /// Test helper: a fresh web-service replacement on a free 127.0.0.1 port for each test, and the
    /// device (stubs/Device) run as its own process against it, the way a person starts the app.
    /// </summary>
    public abstract class Phone : IAsyncLifetime
    {
        protected WebApplication Server;
        protected string Url;

        protected static readonly string[] LoginAsPorter1 =
        {
            "tap loginButton", "answer allow",
            "type usernameText porter1", "type passwordText porter1", "tap loginButton",
            "waitfor == DynamicJobsActivity", "wait 1000",
        };

        public async Task InitializeAsync()
        {
            Server = PorterTrackingService.Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await Server.StartAsync();
            Url = Server.Urls.First();
        }

        public async Task DisposeAsync()
        {
            await Server.StopAsync();
            await Server.DisposeAsync();
        }

        /// <summary>Starts the device on the site, types the commands and returns what it printed.</summary>
        protected string Run(string site, params string[] commands)
        {
            var data = Directory.CreateTempSubdirectory("porter-device-").FullName;
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "Device.dll"), "--server", Url, "--site", site, "--data", data })
                start.ArgumentList.Add(a);
            using var device = Process.Start(start);
            var output = device.StandardOutput.ReadToEndAsync();
            var errors = device.StandardError.ReadToEndAsync();
            foreach (var c in commands)
                device.StandardInput.WriteLine(c);
            device.StandardInput.WriteLine("quit");
            if (!device.WaitForExit(180000))
                device.Kill(true);
            return output.Result + errors.Result;
        }

        /// <summary>What the screen showed after the last command.</summary>
        protected static string LastScreen(string transcript) =>
            transcript.Substring(transcript.LastIndexOf("\n> ", StringComparison.Ordinal) + 1);

        protected PorterTrackingRestServiceClient Client() =>
            new PorterTrackingRestServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new EndpointAddress(Url + "/PorterTrackingRestService.svc"));

        protected long StatusOf(long porter)
        {
            var client = Client();
            var done = new TaskCompletionSource<long>();
            client.GetCurrentStatusForResourceCompleted += (s, e) => done.TrySetResult(e.Result);
            client.GetCurrentStatusForResourceAsync(porter);
            return done.Task.WaitAsync(TimeSpan.FromSeconds(20)).Result;
        }
    }
}
