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
        static CoreTests()
        {
            TestGeneralMethods.Register();
        }

        static byte[] Compressed(string text) =>
            SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void ServiceResponseReadsStatusAndValue()
        {
            var ok = DataManager.Instance.ServiceResponse_FromJson(Compressed("{\"Status\":[\"Success\",\"42\"]}"));
            Assert.Equal(ServiceResponse.ResponseType.Success, ok.Response);
            Assert.Equal("42", ok.Value);

            var both = new ServiceResponse { Status = new List<string> { "Success but failed", "7" } };
            Assert.Equal(ServiceResponse.ResponseType.Failed, both.Response);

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
            Assert.Equal(string.Empty, SerializationHelper.Instance.DecompressByteArray_ToString(new byte[] { 0xff, 0xff, 0xff }));
        }

        [Fact]
        public void DataSetReplyIsStoredAsModels()
        {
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
                reader.MoveToContent();
                dataSet.ReadXml(reader);
            }

            DataManager.Instance.DeserializeAndSaveDataSet<DelayReason, int>(dataSet);

            Assert.Equal(new[] { 4, 9 }, DataManager.Instance.GetItems<DelayReason, int>().Select(r => r.Id).OrderBy(i => i));
            Assert.Equal("Patient not ready", DataManager.Instance.GetItem<DelayReason, int>(9).delayReason);
        }

        [Fact]
        public void ServiceAddressIsBuiltPerDeployAndSite()
        {
            var deploy = AppConfig.CurrentDeploy;
            var site = AppConfig.CurrentSite;
            try
            {
                AppConfig.CurrentDeploy = AppConfig.ConvertStringToDeploy("Wales");
                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite("Wales");
                Assert.Equal("http://app4.trackhost.example/WalesWebServices/RestServices/PorterTrackingRestService.svc",
                    WebServicesConfig.Instance.GetWebserviceURI());

                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite("Highlands");
                WebServicesConfig.Instance.SetServerDicValueForKey(AppConfig.CurrentDeploy, "http://127.0.0.1:5080");
                Assert.Equal("http://127.0.0.1:5080/HighlandServicesSec/RestServices/PorterTrackingRestService.svc",
                    WebServicesConfig.Instance.GetWebserviceURI());
            }
            finally
            {
                WebServicesConfig.Instance.ResetDicsToDefault();
                AppConfig.CurrentDeploy = deploy;
                AppConfig.CurrentSite = site;
            }
        }
    }
}
