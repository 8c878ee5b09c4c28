/*
 * xUnit tests for PorterTracking.Core that drive its shared singletons (DataManager.Instance, its
 * mSynch helper, AppConfig and WebServicesConfig) directly. Because tests swap the session, the
 * error list, the deploy and the site on these shared objects, the assembly attribute turns off
 * parallel runs, and each test puts the old value back in a finally block. Service payloads are
 * built as UTF-8 text compressed by SerializationHelper, the same helper the decompression checks
 * read back. Database tests open a DatabaseManager on a file in a new temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PorterTracking.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PorterTracking.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Runs once, before the first test in this class touches the core singletons, so
        /// TestGeneralMethods.Register has already run for every test.
        /// </summary>
        static CoreTests()
        {
            TestGeneralMethods.Register();
        }

        /// <summary>
        /// Turns text into the compressed bytes that ServiceResponse_FromJson and
        /// DecompressByteArray_ToString take, so tests can feed literal JSON or XML.
        /// </summary>
        static byte[] Compressed(string text) =>
            SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void ServiceResponseReadsStatusAndValue()
        {
            var ok = DataManager.Instance.ServiceResponse_FromJson(Compressed("{\"Status\":[\"Success\",\"42\"]}"));
            Assert.Equal(ServiceResponse.ResponseType.Success, ok.Response);
            Assert.Equal("42", ok.Value);

            // A first entry that only starts with "Success" still gives Failed, so the status text
            // must match in full.
            var both = new ServiceResponse { Status = new List<string> { "Success but failed", "7" } };
            Assert.Equal(ServiceResponse.ResponseType.Failed, both.Response);

            // With a single entry there is no value to read, so Response is Failed and Value falls
            // back to the fixed error text.
            var single = new ServiceResponse { Status = new List<string> { "Success" } };
            Assert.Equal(ServiceResponse.ResponseType.Failed, single.Response);
            Assert.Equal("Error while retrieving response", single.Value);
        }

        [Fact]
        public void PayloadsAreRawDeflate()
        {
            var bytes = Compressed("<Job>é</Job>");
            // raw deflate: no zlib header (0x78)
            Assert.NotEqual(0x78, bytes[0]);
            Assert.Equal("<Job>é</Job>", SerializationHelper.Instance.DecompressByteArray_ToString(bytes));
            // Bytes that are not valid deflate data come back as an empty string rather than an
            // exception.
            Assert.Equal(string.Empty, SerializationHelper.Instance.DecompressByteArray_ToString(new byte[] { 0xff, 0xff, 0xff }));
        }

        [Fact]
        public void DataSetReplyIsStoredAsModels()
        {
            // Has the shape of a DataSet reply: an inline schema, then a diffgram whose NewDataSet
            // holds one Table element per row.
            const string reply =
                "<GetDelayReasonsResult xmlns=\"http://tempuri.org/\">" +
                "<xs:schema id=\"NewDataSet\" xmlns=\"\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"/>" +
                "<diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><NewDataSet xmlns=\"\">" +
                "<Table><pkDelayId>4</pkDelayId><delayReason>Lift out of order</delayReason></Table>" +
                "<Table><pkDelayId>9</pkDelayId><delayReason>Patient not ready</delayReason></Table>" +
                "</NewDataSet></diffgr:diffgram></GetDelayReasonsResult>";
            var dataSet = new ArrayOfXElement();
            using (var reader = XmlReader.Create(new StringReader(reply)))
            {
                // Moves the reader onto the root GetDelayReasonsResult element before ReadXml
                // starts.
                reader.MoveToContent();
                dataSet.ReadXml(reader);
            }

            // Each Table row becomes a DelayReason keyed by pkDelayId, so ids 4 and 9 are stored.
            // The ids are sorted before the check because the store order is not asserted.
            DataManager.Instance.DeserializeAndSaveDataSet<DelayReason, int>(dataSet);

            Assert.Equal(new[] { 4, 9 }, DataManager.Instance.GetItems<DelayReason, int>().Select(r => r.Id).OrderBy(i => i));
            Assert.Equal("Patient not ready", DataManager.Instance.GetItem<DelayReason, int>(9).delayReason);
        }

        [Fact]
        public void UpgradedDatabaseKeepsTheRejectReasonsAndANewOneIsStamped()
        {
            // A new temp folder each run means the file does not exist yet, so the first
            // DatabaseManager creates it.
            var path = Path.Combine(Directory.CreateTempSubdirectory("porter-db-").FullName, "upgrade.db");
            using (var db = new DatabaseManager(path))
            {
                // a new database gets the current version, so its tables are not dropped at the next start
                Assert.Equal(10, db.ExecuteScalar<long>("PRAGMA user_version"));
                db.SaveItem<TaskRejectReason, int>(new TaskRejectReason { pkRemoveId = 3, removalReason = "Other" }, new ItemSaveConfigs { ShouldLock = true });
                // Marks the file as one version behind, so opening it again at the next step runs
                // the upgrade path, and row 3 must survive it.
                db.Execute("PRAGMA user_version = 9");
            }
            using (var db = new DatabaseManager(path))
                Assert.Equal("Other", db.GetItem<TaskRejectReason, int>(3)?.removalReason);
        }

        [Fact]
        public void FinishedStackedJobsAreNotTheCurrentTask()
        {
            var session = DataManager.Instance.Session;
            // The saved jobs carry pkUserId 77 to match this session.
            DataManager.Instance.Session = new UserSession { pkUserId = 77 };
            try
            {
                // under parent 7700 one child is cancelled (5) and one completed (7)
                DataManager.Instance.SaveItems<PorterJob, long>(new[] { (7701L, 5L), (7702L, 7L) }.Select(j => new PorterJob
                    { pkJobTaskId = j.Item1, fkTaskStatusId = j.Item2, pkUserId = 77, IsStackedJob = true, fkParentJobId = 7700, acceptedTask = true }));
                // Both children of parent 7700 are in finished statuses, so no job counts as the
                // current task even though both were accepted.
                Assert.Null(DataManager.Instance.GetCurrentTask());
            }
            finally
            {
                DataManager.Instance.Session = session;
            }
        }

        [Fact]
        public void PorterStatusIsKeptWithoutAnEarlierRecordAndNoDefaultIsSentWithoutAnAvailableStatus()
        {
            var session = DataManager.Instance.Session;
            DataManager.Instance.Session = new UserSession { pkUserId = 78 };
            try
            {
                var model = new DynamicJobsViewModel();
                model.SetDefaultPorterStatus(false);   // no status is described as "available"
                // No earlier status record exists and no default was chosen, yet status 4 must
                // still be stored for the user.
                model.SetPorterCurrentStatus(new PorterStatus { pkStatusId = 4, description = "Meal Break" }, false);
                Assert.Equal(4, DataManager.Instance.GetUserStatus().StatusId);
            }
            finally
            {
                DataManager.Instance.Session = session;
            }
        }

        [Fact]
        public void LoginHearsOfFailedCallsOnce()
        {
            var login = new LoginViewModel();
            int failures = 0;
            // Counts how often login hears of errors. One DecreaseActiveService call with one
            // error already queued must raise the event exactly once.
            login.PorterSynchroniseFinishedWithErrors += (s, e) => failures++;
            var synch = DataManager.Instance.mSynch;
            synch.ErrorList = new List<Exception> { new Exception("no answer") };
            try
            {
                synch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetTasksForResourceForDay);
                Assert.Equal(1, failures);
            }
            finally
            {
                // Empties the list so the queued error does not reach later tests.
                synch.ErrorList = new List<Exception>();
            }
        }

        [Fact]
        public void ServiceAddressIsBuiltPerDeployAndSite()
        {
            var deploy = AppConfig.CurrentDeploy;
            var site = AppConfig.CurrentSite;
            try
            {
                // Deploy and site both Wales give the default host with the WalesWebServices path.
                AppConfig.CurrentDeploy = AppConfig.ConvertStringToDeploy("Wales");
                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite("Wales");
                Assert.Equal("http://app4.trackhost.example/WalesWebServices/RestServices/PorterTrackingRestService.svc",
                    WebServicesConfig.Instance.GetWebserviceURI());

                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite("Highlands");
                // Overriding the server for the deploy changes only the host. The Highlands site
                // still picks the HighlandServicesSec path segment.
                WebServicesConfig.Instance.SetServerDicValueForKey(AppConfig.CurrentDeploy, "http://127.0.0.1:5080");
                Assert.Equal("http://127.0.0.1:5080/HighlandServicesSec/RestServices/PorterTrackingRestService.svc",
                    WebServicesConfig.Instance.GetWebserviceURI());
            }
            finally
            {
                // Puts the server dictionary back to its defaults so the local address does not
                // leak into other tests.
                WebServicesConfig.Instance.ResetDicsToDefault();
                AppConfig.CurrentDeploy = deploy;
                AppConfig.CurrentSite = site;
            }
        }
    }
}
