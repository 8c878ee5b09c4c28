using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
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

        /// <summary>The porter logs in (the password is the user name in the seed) and waits for the jobs screen.</summary>
        protected static string[] LoginAs(string porter) => new[]
        {
            "tap loginButton", "answer allow",
            "type usernameText " + porter, "type passwordText " + porter, "tap loginButton",
            "waitfor == DynamicJobsActivity", "wait 1000",
        };

        protected static readonly string[] LoginAsPorter1 = LoginAs("porter1");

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

        /// <summary>Restarts the service on its seed with jobs changed: "1002 acceptedTask=false" sets columns, "-1005" leaves a job out.</summary>
        protected void Seed(params string[] changes)
        {
            var seed = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "seed.xml"));
            foreach (var w in changes.Select(c => c.Split(' ')))
            {
                var job = seed.Root.Element("Jobs").Elements().Single(j => (string)j.Attribute("pkJobTaskId") == w[0].TrimStart('-'));
                if (w[0].StartsWith("-")) job.Remove();
                foreach (var column in w.Skip(1).Select(p => p.Split('='))) job.SetAttributeValue(column[0], column[1]);
            }
            var path = Path.Combine(Directory.CreateTempSubdirectory("porter-seed-").FullName, "seed.xml");
            seed.Save(path);
            DisposeAsync().Wait();
            Server = PorterTrackingService.Server.Build(new[] { "--urls", "http://127.0.0.1:0", "--seed", path });
            Server.StartAsync().Wait();
            Url = Server.Urls.First();
        }

        /// <summary>More device settings for the runs, e.g. "--uploads", DIR.</summary>
        protected string[] DeviceSettings = { };

        /// <summary>Starts the device on the site, types the commands and returns what it printed.</summary>
        protected string Run(string site, params string[] commands) => Run(site, new object[] { commands });

        /// <summary>The same with changes made on the server meanwhile (as the help desk would make them): the steps are
        /// commands (a string or several) and actions, each action run once the device has done the commands before it.</summary>
        protected string Run(string site, params object[] steps)
        {
            var data = Directory.CreateTempSubdirectory("porter-device-").FullName;
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "Device.dll"), "--server", Url, "--site", site, "--data", data }.Concat(DeviceSettings))
                start.ArgumentList.Add(a);
            using var device = Process.Start(start);
            var output = new StringBuilder();
            using var echoed = new SemaphoreSlim(0);   // the device echoes a command ("> ...") once those before it are done
            device.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (output) output.Append(e.Data).Append('\n');
                if (e.Data.StartsWith("> ")) echoed.Release();
            };
            device.BeginOutputReadLine();
            var errors = device.StandardError.ReadToEndAsync();
            int sent = 0, done = 0;
            void Send(string c)
            {
                device.StandardInput.WriteLine(c);
                if (c.Trim().Length > 0 && !c.Trim().StartsWith("#")) sent++;
            }
            foreach (var step in steps)
            {
                if (step is Action change)
                {
                    Send("show");
                    for (; done < sent; done++) echoed.Wait(180000);
                    change();
                }
                else foreach (var c in step as IEnumerable<string> ?? new[] { (string)step }) Send(c);
            }
            device.StandardInput.WriteLine("quit");
            if (!device.WaitForExit(180000))
                device.Kill(true);
            device.WaitForExit();
            lock (output) return output + errors.Result;
        }

        /// <summary>What the screen showed after the last command.</summary>
        protected static string LastScreen(string transcript) =>
            transcript.Substring(transcript.LastIndexOf("\n> ", StringComparison.Ordinal) + 1);

        protected PorterTrackingRestServiceClient Client() =>
            new PorterTrackingRestServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new EndpointAddress(Url + "/PorterTrackingRestService.svc"));

        /// <summary>One call to the service (as the help desk, or to look at its state), waiting for the answer.</summary>
        protected T Call<T>(string op, params object[] args) where T : AsyncCompletedEventArgs
        {
            var client = Client();
            var done = new TaskCompletionSource<T>();
            client.GetType().GetEvent(op + "Completed").AddEventHandler(client, new EventHandler<T>((s, e) => done.TrySetResult(e)));
            client.GetType().GetMethods().Single(m => m.Name == op + "Async" && m.GetParameters().Length == args.Length).Invoke(client, args);
            var result = done.Task.WaitAsync(TimeSpan.FromSeconds(20)).Result;
            Assert.Null(result.Error);
            return result;
        }

        protected long StatusOf(long porter) =>
            Call<GetCurrentStatusForResourceCompletedEventArgs>("GetCurrentStatusForResource", porter).Result;
    }
}
