/*
 * Runs the stub service on a fresh server for each test and calls it with the core's generated
 * client, starting each call and then awaiting its Completed event. Replies go through DataManager
 * and SerializationHelper, so the tests parse data the same way the app does. InitializeAsync
 * builds and starts the server and then points the client at the address it actually bound;
 * DisposeAsync tears both down. DataManager.Instance is shared across tests, and the static
 * constructor registers TestGeneralMethods before any test uses the core.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using PorterTracking.Core;
using Xunit;

namespace PorterTracking.Tests
{
    /// <summary>
    /// The web-service replacement (stubs/PorterTrackingService, fresh seed state per test, on a free
    /// 127.0.0.1 port) driven by the core's generated client over BasicHttpBinding; replies are read
    /// the way the app reads them.
    /// </summary>
    public class ServiceTests : IAsyncLifetime
    {
        WebApplication server;
        PorterTrackingRestServiceClient client;

        static ServiceTests()
        {
            // This runs once per test class, before any instance exists, so the core's platform
            // services are in place before the first DataManager call.
            TestGeneralMethods.Register();
        }

        public async Task InitializeAsync()
        {
            // Port 0 lets the operating system choose a free port, so parallel test runs do not
            // collide.
            server = PorterTrackingService.Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await server.StartAsync();
            // Urls reports the real port only after StartAsync, so the client must be created here
            // and not earlier. The size limit is raised so that large configuration replies are
            // not rejected by the binding's default limit.
            client = new PorterTrackingRestServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new EndpointAddress(server.Urls.First() + "/PorterTrackingRestService.svc"));
        }

        public async Task DisposeAsync()
        {
            // Abort ends the channel without a graceful close, so teardown does not throw when a
            // test has left the channel faulted.
            client.Abort();
            await server.StopAsync();
            await server.DisposeAsync();
        }

        /// <summary>Starts one call the way the app does (XxxAsync) and waits for its XxxCompleted event.</summary>
        static async Task<T> Call<T>(Action<EventHandler<T>> subscribe, Action start) where T : AsyncCompletedEventArgs
        {
            // Running continuations asynchronously stops the awaiting test code from running
            // inline on the client's event-callback thread.
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // The handler is never removed, so a second Call on the same event fires the earlier
            // handler too. TrySetResult ignores that repeat on a source that is already completed
            // instead of throwing.
            subscribe((s, e) => done.TrySetResult(e));
            // The subscription comes before the start, so a reply that completes quickly cannot
            // raise the event before anyone is listening.
            start();
            // WaitAsync throws a TimeoutException after 20 seconds, so a call that never completes
            // fails the test instead of hanging it.
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(20));
        }

        async Task<PorterJob[]> TasksForToday(long porter)
        {
            // Asks for today's tasks, passing today's midnight marked as UTC.
            var e = await Call<GetTasksForResourceForDayCompletedEventArgs>(h => client.GetTasksForResourceForDayCompleted += h,
                () => client.GetTasksForResourceForDayAsync(porter, DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Utc)));
            Assert.Null(e.Error);
            DataManager.Instance.DeserializeAndSaveDataSet<PorterJob, long>(e.Result);
            // The result is read back from the shared DataManager store, ordered by job id, so the
            // asserts can compare positions and exact sequences.
            return DataManager.Instance.GetItems<PorterJob, long>().OrderBy(j => j.pkJobTaskId).ToArray();
        }

        [Fact]
        public async Task ConfigurationDownloadIsReadIntoTheAppsModels()
        {
            var users = await Call<GetPorterUsersCompletedEventArgs>(h => client.GetPorterUsersCompleted += h, () => client.GetPorterUsersAsync());
            // Single fails the test unless exactly one user is named porter1.
            var porter = users.Result.Single(u => u.UserName == "porter1");
            // the app's local login check: Base64(SHA1(salt + UTF-16LE password)) == Password
            var hash = SHA1.HashData(Convert.FromBase64String(porter.PasswordSalt).Concat(Encoding.Unicode.GetBytes("porter1")).ToArray());
            Assert.Equal(Convert.FromBase64String(porter.Password), hash);

            var locations = await Call<GetDefaultLocationsCompletedEventArgs>(h => client.GetDefaultLocationsCompleted += h, () => client.GetDefaultLocationsAsync());
            DataManager.Instance.DeserializeAndSaveDataSet<Location, long>(locations.Result);
            Assert.Equal("Ward A", DataManager.Instance.GetItem<Location, long>(11).locationName);

            var statuses = await Call<GetResourceStatusesCompletedEventArgs>(h => client.GetResourceStatusesCompleted += h, () => client.GetResourceStatusesAsync());
            DataManager.Instance.DeserializeAndSaveDataSet<PorterStatus, long>(statuses.Result);
            // The downloaded descriptions are the superset, so all five named statuses must be
            // among them; extra statuses are allowed.
            Assert.Subset(DataManager.Instance.GetItems<PorterStatus, long>().Select(s => s.description).ToHashSet(),
                new[] { "Available", "Offline", "On Task", "Meal Break", "Comfort Break" }.ToHashSet());

            var templates = await Call<GetJobLoggingTemplatesCompletedEventArgs>(h => client.GetJobLoggingTemplatesCompleted += h, () => client.GetJobLoggingTemplatesAsync());
            DataManager.Instance.DeserializeAndSaveDataSet<JobLoggingTemplateXML, long>(templates.Result);
            // Template 0's Data holds HTML-encoded XML, so it is decoded before parsing, and only
            // its direct Field children are kept.
            var fields = XElement.Parse(WebUtility.HtmlDecode(DataManager.Instance.GetItem<JobLoggingTemplateXML, long>(0).Data)).Elements("Field");
            var lists = await Call<GetOptionListsCompletedEventArgs>(h => client.GetOptionListsCompleted += h, () => client.GetOptionListsAsync());
            // Each option list arrives compressed. Once decompressed, its root element's name is
            // treated as the list's name.
            var listNames = lists.Result.Select(b => XElement.Parse(SerializationHelper.Instance.DecompressByteArray_ToString(b)).Name.LocalName).ToList();
            // every option list a template field names is downloaded
            Assert.All(fields.Where(f => f.Attribute("OptionList") != null), f => Assert.Contains(f.Attribute("OptionList").Value, listNames));
        }

        [Fact]
        public async Task PortersDayAndAnAcknowledgedActionShowInTheNextTaskList()
        {
            var jobs = await TasksForToday(1);
            // After ordering, porter 1's day must be exactly these six jobs, in this order.
            Assert.Equal(new long[] { 1001, 1002, 1003, 1004, 1005, 1006 }, jobs.Select(j => j.pkJobTaskId));
            Assert.False(jobs[0].acceptedTask);
            Assert.All(jobs.Where(j => j.IsStackedJob), j => Assert.Equal(1100, j.fkParentJobId));
            Assert.True(jobs.Single(j => j.pkJobTaskId == 1005).isSecurity);

            var accepted = await Call<AcceptJobAllocationCompletedEventArgs>(h => client.AcceptJobAllocationCompleted += h, () => client.AcceptJobAllocationAsync(1, 1001));
            // The acknowledgement is a JSON ServiceResponse, and its Value echoes the job id as a
            // string.
            var ack = DataManager.Instance.ServiceResponse_FromJson(accepted.Result);
            Assert.Equal(ServiceResponse.ResponseType.Success, ack.Response);
            Assert.Equal("1001", ack.Value);
            var rejected = await Call<RejectJobAllocationCompletedEventArgs>(h => client.RejectJobAllocationCompleted += h, () => client.RejectJobAllocationAsync(1, 1003, 1, null));
            Assert.Equal("1003", DataManager.Instance.ServiceResponse_FromJson(rejected.Result).Value);

            // Fetching again checks that the server applied both actions: 1001 is now accepted and
            // the rejected 1003 is gone.
            jobs = await TasksForToday(1);
            Assert.True(jobs.Single(j => j.pkJobTaskId == 1001).acceptedTask);
            Assert.DoesNotContain(jobs, j => j.pkJobTaskId == 1003);
        }

        [Fact]
        public async Task RefusedActionsAndCredentials()
        {
            // job 1002 does not allow cancellation: Failed, and the job stays with the porter
            var cancel = await Call<CancelJobCompletedEventArgs>(h => client.CancelJobCompleted += h, () => client.CancelJobAsync(1, 1002, 1));
            Assert.Equal(ServiceResponse.ResponseType.Failed, DataManager.Instance.ServiceResponse_FromJson(cancel.Result).Response);
            Assert.Contains(await TasksForToday(1), j => j.pkJobTaskId == 1002);

            // a request carrying credentials gets no answer
            var users = await Call<GetPorterUsersCompletedEventArgs>(h => client.GetPorterUsersCompleted += h, () =>
            {
                // The scope attaches the outgoing message properties to calls started inside it,
                // so the async call has to start before the scope is disposed.
                using (new OperationContextScope(client.InnerChannel))
                {
                    var http = new HttpRequestMessageProperty();
                    http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("renraliawsapi:licence"));
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = http;
                    client.GetPorterUsersAsync();
                }
            });
            // The expected result is a completed event that carries an Error instead of a Result.
            Assert.NotNull(users.Error);
        }
    }
}
