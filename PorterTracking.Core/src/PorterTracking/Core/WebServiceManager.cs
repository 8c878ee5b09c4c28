/*
 * Builds one WCF client for the porter tracking service and turns each asynchronous call's
 * completion into local storage updates and synchronisation bookkeeping. The constructor chooses
 * an HTTP binding from the endpoint scheme and the current deploy, attaches credentials for
 * secured deploys, and starts opening the channel. The per-operation completion handlers are
 * attached only when the open completes. Most handlers follow one shape: on an error they log and,
 * for counted calls, decrease the matching active-service count on DataManager.Instance.mSynch,
 * sometimes also recording the error. On success, read operations save datasets through
 * DataManager.Instance, while write operations pass a JSON ServiceResponse to
 * HandleServiceResponse with a modification type; a few only leave a result on mSynch or in the
 * log.
 */
using Amoenus.PclTimer;
using PorterTracking.Core.Models.Deserialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using System.ComponentModel;

namespace PorterTracking.Core
{
    public class WebServiceManager
    {
        #region Local

        #region Fields

        /// <summary>
        /// Built once from AppConfig.ServicesURI when the instance is created. Its URI scheme
        /// decides whether the binding uses transport security, and its URI string is what the
        /// constructor passes to GetLicenseString for the password.
        /// </summary>
        private EndpointAddress WebServiceURI = new EndpointAddress(AppConfig.ServicesURI);

        /// <summary>
        /// Public and assigned only in the constructor. It is opened asynchronously, so its
        /// completion events get handlers only after RestClient_OpenCompleted runs.
        /// </summary>
        public PorterTrackingRestServiceClient RestClient;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// The steps run in a fixed order. The binding must exist before the client, because the
        /// client takes it at construction, and credentials are set before OpenAsync, because WCF
        /// treats client credentials as read-only once the channel factory is open. OpenCompleted
        /// is subscribed before OpenAsync so the completion cannot fire with no handler attached.
        /// </summary>
        public WebServiceManager(IGeneralMethods GM)
        {
            bool isHttps = WebServiceURI.Uri.Scheme.ToLower().Equals("https");

            // A local binding is always built first. In a secured deploy it is discarded and
            // replaced by the binding from GM.CreateBasicHttp, which receives the same isHttps
            // flag.
            BasicHttpBinding standardBinding = CreateBasicHttp(isHttps);
            // IsUsingSecureWbservices is evaluated here and again below. Both calls read
            // AppConfig.CurrentDeploy, so both give the same answer while that value is unchanged
            // during construction.
            if (IsUsingSecureWbservices())
                standardBinding = GM.CreateBasicHttp(isHttps);

            // The binding passed here is fixed for this client's lifetime. Changing the deploy or
            // the URI later has no effect on an existing WebServiceManager.
            RestClient = new PorterTrackingRestServiceClient(standardBinding, WebServiceURI);

            // User-name credentials are set only in secured deploys. The user name is a fixed
            // literal, and the password is whatever GM.GetLicenseString returns for the endpoint's
            // full URI string. In non-secured deploys the client carries no user-name credentials
            // at all.
            if (IsUsingSecureWbservices())
            {
                RestClient.ClientCredentials.UserName.UserName = "renraliawsapi";
                RestClient.ClientCredentials.UserName.Password = GM.GetLicenseString(WebServiceURI.Uri.ToString());
            }

            // Subscribing before OpenAsync guarantees the handler is in place when the open
            // finishes. That handler is the only place the operation handlers get registered.
            RestClient.OpenCompleted += new EventHandler<AsyncCompletedEventArgs>(RestClient_OpenCompleted);
            RestClient.OpenAsync();
        }

        /// <summary>
        /// Returns true for exactly five deploy values: LiveSec, Live6Sec, Live4Sec, Live7Sec and
        /// DevSec. Every other value of AppConfig.CurrentDeploy returns false. The method is
        /// public, so other code can use the same test to tell whether credentials and the
        /// alternative binding are in use.
        /// </summary>
        public bool IsUsingSecureWbservices()
        {
            if ((AppConfig.CurrentDeploy == WebServicesConfig.Deploy.LiveSec) ||
                (AppConfig.CurrentDeploy == WebServicesConfig.Deploy.Live6Sec) ||
                (AppConfig.CurrentDeploy == WebServicesConfig.Deploy.Live4Sec) ||
                (AppConfig.CurrentDeploy == WebServicesConfig.Deploy.Live7Sec) ||
                (AppConfig.CurrentDeploy == WebServicesConfig.Deploy.DevSec))
            {
                return true;
            }
            return false;
        }

        // Declare a HTTP transport
        private BasicHttpBinding CreateBasicHttp(bool IsHTTPS)
        {
            // Both size limits are raised to int.MaxValue so that large dataset replies are not
            // rejected by WCF's default 65536-byte limits. The two values are kept equal because
            // WCF requires MaxBufferSize to match MaxReceivedMessageSize in buffered transfer
            // mode.
            BasicHttpBinding basicHttpBinding = new BasicHttpBinding
            {
                Name = "basicHttpBinding",
                MaxBufferSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
            };

            // Transport security is set only for an https endpoint. Otherwise the mode stays at
            // its default of None, because WCF rejects a Transport-mode binding on an http
            // address.
            if (IsHTTPS)
                basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;

            // The same HTTP_Timeout, in seconds, is used for send, open and receive.
            TimeSpan timeout = new TimeSpan(0, 0, AppConfig.HTTP_Timeout);
            // For example, an HTTP_Timeout of 30 gives 00:00:30 for all three timeouts, and 90
            // normalises to 00:01:30. A value of 0 gives a zero timeout. CloseTimeout is left at
            // its default.
            basicHttpBinding.SendTimeout = timeout;
            basicHttpBinding.OpenTimeout = timeout;
            basicHttpBinding.ReceiveTimeout = timeout;

            return basicHttpBinding;
        }

        /// <summary>
        /// Adds exactly one handler to each completion event. It is called only from
        /// RestClient_OpenCompleted, so the handlers are attached once per open. Because C# events
        /// stack subscriptions, calling it a second time would run every handler twice for each
        /// completion and decrease each active-service count twice.
        /// </summary>
        private void RegisterEvents()
        {
            // Each completion event gets its own handler, and no handler is shared between
            // operations. The order of these subscriptions has no effect.
            RestClient.GetPorterUsersCompleted += new EventHandler<GetPorterUsersCompletedEventArgs>(RestClient_GetPorterUsersCompleted);
            RestClient.GetDefaultLocationsCompleted += new EventHandler<GetDefaultLocationsCompletedEventArgs>(RestClient_GetDefaultLocationsCompleted);
            RestClient.GetResourceStatusesCompleted += new EventHandler<GetResourceStatusesCompletedEventArgs>(RestClient_GetResourceStatusesCompleted);
            RestClient.GetDelayReasonsCompleted += new EventHandler<GetDelayReasonsCompletedEventArgs>(RestClient_GetDelayReasonsCompleted);
            RestClient.GetTaskRejectReasonsCompleted += new EventHandler<GetTaskRejectReasonsCompletedEventArgs>(RestClient_GetTaskRejectReasonsCompleted);
            RestClient.GetPostponeReasonsCompleted += new EventHandler<GetPostponeReasonsCompletedEventArgs>(RestClient_GetPostponeReasonsCompleted);
            RestClient.GetPartsCompleted += new EventHandler<GetPartsCompletedEventArgs>(RestClient_GetPartsCompleted);
            RestClient.GetDefaultLocationForPorterCompleted += new EventHandler<GetDefaultLocationForPorterCompletedEventArgs>(RestClient_GetDefaultLocationForPorterCompleted);
            RestClient.GetTasksForResourceForDayCompleted += new EventHandler<GetTasksForResourceForDayCompletedEventArgs>(RestClient_GetTasksForResourceForDayCompleted);
            RestClient.GetCurrentStatusForResourceCompleted += new EventHandler<GetCurrentStatusForResourceCompletedEventArgs>(RestClient_GetCurrentStatusForResourceCompleted);
            RestClient.SetDefaultLocationForResourceCompleted += new EventHandler<SetDefaultLocationForResourceCompletedEventArgs>(RestClient_SetDefaultLocationForResourceCompleted);
            RestClient.SetStatusForResourceCompleted += new EventHandler<SetStatusForResourceCompletedEventArgs>(RestClient_SetStatusForResourceCompleted);
            RestClient.SetJobPostponedCompleted += new EventHandler<SetJobPostponedCompletedEventArgs>(RestClient_SetJobPostponedCompleted);
            RestClient.RejectJobAllocationCompleted += new EventHandler<RejectJobAllocationCompletedEventArgs>(RestClient_RejectJobAllocationCompleted);
            RestClient.AcceptJobAllocationCompleted += new EventHandler<AcceptJobAllocationCompletedEventArgs>(RestClient_AcceptJobAllocationCompleted);
            RestClient.AcceptJobAllocationWithDelayCompleted += new EventHandler<AcceptJobAllocationWithDelayCompletedEventArgs>(RestClient_AcceptJobAllocationWithDelayCompleted);
            RestClient.SetJobStatusCompleted += new EventHandler<SetJobStatusCompletedEventArgs>(RestClient_SetJobStatusCompleted);
            RestClient.SetJobStartWithDelayCompleted += new EventHandler<SetJobStartWithDelayCompletedEventArgs>(RestClient_SetJobStartWithDelayCompleted);
            RestClient.SetJobCompleteCompleted += new EventHandler<SetJobCompleteCompletedEventArgs>(RestClient_SetJobCompleteCompleted);
            RestClient.CancelJobCompleted += new EventHandler<CancelJobCompletedEventArgs>(RestClient_CancelJobCompleted);
            RestClient.SetJobStartCompleted += new EventHandler<SetJobStartCompletedEventArgs>(RestClient_SetJobStartCompleted);
            RestClient.SetPorterArrivedCompleted += new EventHandler<SetPorterArrivedCompletedEventArgs>(RestClient_SetPorterArrivedCompleted);
            RestClient.UpdateResourceFMCTokenCompleted += new EventHandler<UpdateResourceFMCTokenCompletedEventArgs>(RestClient_UpdateResourceFMCTokenCompleted);
            RestClient.UpdateResourceDeviceNameCompleted += new EventHandler<UpdateResourceDeviceNameCompletedEventArgs>(RestClient_UpdateResourceDeviceNameCompleted);
            RestClient.SetJobOnHoldCompleted += new EventHandler<SetJobOnHoldCompletedEventArgs>(RestClient_SetJobOnHoldCompleted);
            RestClient.SetJobResumeCompleted += new EventHandler<SetJobResumeCompletedEventArgs>(RestClient_SetJobResumeCompleted);
            RestClient.SetJobSelectedManuallyCompleted += new EventHandler<SetJobSelectedManuallyCompletedEventArgs>(RestClient_SetJobSelectedManuallyCompleted);
            RestClient.DeallocatePorterCompleted += new EventHandler<DeallocatePorterCompletedEventArgs>(RestClient_DeallocatePorterCompleted);
            RestClient.RequestAdditionalPorterCompleted += new EventHandler<RequestAdditionalPorterCompletedEventArgs>(RestClient_RequestAdditionalPorterCompleted);
            RestClient.SetJobSignOffCompleted +=new EventHandler<SetJobSignOffCompletedEventArgs>(RestClient_SetJobSignOffCompleted);
            RestClient.SetSecurityCheckJobCompleteCompleted += new EventHandler<SetSecurityCheckJobCompleteCompletedEventArgs>(RestClient_SetSecurityCheckJobCompleteCompleted);
            RestClient.CheckPartAvailabilityCompleted += new EventHandler<CheckPartAvailabilityCompletedEventArgs>(RestClient_CheckPartAvailabilityCompleted);
            RestClient.SubmitPartsOrderCompleted += new EventHandler<SubmitPartsOrderCompletedEventArgs>(RestClient_SubmitPartsOrderCompleted);
            RestClient.AcceptStackedJobAllocationCompleted +=new EventHandler<AcceptStackedJobAllocationCompletedEventArgs>(RestClient_AcceptStackedJobAllocationCompleted);
            RestClient.RejectStackedJobAllocationCompleted += new EventHandler<RejectStackedJobAllocationCompletedEventArgs>(RestClient_RejectStackedJobAllocationCompleted);
            RestClient.CancelStackedJobCompleted += new EventHandler<CancelStackedJobCompletedEventArgs>(RestClient_CancelStackedJobCompleted);
            RestClient.GetJobLoggingTemplatesCompleted +=new EventHandler<GetJobLoggingTemplatesCompletedEventArgs>(RestClient_GetJobLoggingTemplatesCompleted);
            RestClient.GetOptionListsCompleted +=new EventHandler<GetOptionListsCompletedEventArgs>(RestClient_GetOptionListsCompleted);
            RestClient.InsertLoggedJobCompleted += new EventHandler<InsertLoggedJobCompletedEventArgs>(RestClient_InsertLoggedJobCompleted);
            RestClient.GetInternalMessagesForPorterCompleted +=new EventHandler<GetInternalMessagesForPorterCompletedEventArgs>(RestClient_GetInternalMessagesForPorterCompleted);
            RestClient.SendInternalMessageCompleted +=new EventHandler<SendInternalMessageCompletedEventArgs>(RestClient_SendInternalMessageCompleted);
            RestClient.CloseInternalMessageCompleted +=new EventHandler<CloseInternalMessageCompletedEventArgs>(RestClient_CloseInternalMessageCompleted);
        }

        #endregion

        #region Event Listners

        #region RestClient

        /// <summary>
        /// Not tied to an active-service count. On success, the compressed byte result is inflated
        /// to a string and left in mSynch.InsertLoggedJobResponse for whoever reads it. On error or
        /// a failed decompression nothing is written, so any earlier response stays there.
        /// </summary>
        private void RestClient_InsertLoggedJobCompleted(object sender, InsertLoggedJobCompletedEventArgs e)
        {
            // This guard opens every handler here. A non-null Error short-circuits the work, and
            // the handler leaves before touching e.Result.
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }

            try
            {
                SerializationHelper serializationHelper = new SerializationHelper();
                string decompressedResult = serializationHelper.DecompressByteArray_ToString(e.Result);
                DataManager.Instance.mSynch.InsertLoggedJobResponse = decompressedResult;
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
        }

        /// <summary>
        /// Pairs the session's pkUserId with the returned status into a UserStatus and saves it
        /// with ShouldLock. On error the error is logged, added to ErrorList and the count
        /// decreased before returning, so each completion decreases the GetCurrentStatusForResource
        /// count exactly once.
        /// </summary>
        private void RestClient_GetCurrentStatusForResourceCompleted(object sender, GetCurrentStatusForResourceCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetCurrentStatusForResource);
                AddErrorToList(e.Error);
                return;
            }

            try
            {
                UserStatus userStatus = new UserStatus(DataManager.Instance.Session.pkUserId, e.Result);
                DataManager.Instance.SaveItem<UserStatus, long>(userStatus, new ItemSaveConfigs { ShouldLock = true }, true);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            // Sits after the try/catch, so it runs both when the save succeeds and when it throws
            // and is logged.
            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetCurrentStatusForResource);
        }

        /// <summary>
        /// Handles the GetOptionLists reply. Here a null Result takes the error path together with
        /// a reported Error, and it also reaches AddErrorToList.
        /// </summary>
        private void RestClient_GetOptionListsCompleted(object sender, GetOptionListsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetOptionLists);
                AddErrorToList(e.Error);
                return;
            }

            // One SerializationHelper is reused for every item in the reply, instead of a new one
            // per item.
            List<JobLog_OptionList> list = new List<JobLog_OptionList>();
            SerializationHelper serializationHelper = new SerializationHelper();
            

            // Each element is a separate compressed XML document and is handled on its own. An
            // empty or null element is skipped, and one that fails to decompress or parse is
            // logged and skipped, so the remaining elements are still collected.
            foreach (byte[] item in e.Result)
            {
                try
                {
                    if (item == null || item.Count() == 0)
                        continue;

                    string decompressedResult = serializationHelper.DecompressByteArray_ToString(item);

                    // The root element's local name becomes the option list's key. For example, a
                    // decompressed "<Colours><o/></Colours>" yields Id "Colours", and the full XML
                    // text is stored unchanged as OptionListData.
                    string id = XElement.Parse(decompressedResult).Name.LocalName; 

                    JobLog_OptionList optionList = new JobLog_OptionList
                    {
                        Id = id,
                        OptionListData = decompressedResult,
                    };

                    list.Add(optionList);
                }
                catch (Exception ex)
                {
                   LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
            }

            // Saves only when at least one element parsed. If none did, stored option lists are
            // left untouched, while the count below is still decreased.
            if (list.Any())
            {
                DataManager.Instance.SaveItems<JobLog_OptionList, string>(list, true);
            }
            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetOptionLists);
        }

        /// <summary>
        /// Handles the job logging templates reply. The whole result is handed to
        /// DeserializeAndSaveDataSet as JobLoggingTemplateXML with long keys, with
        /// ShouldRemoveOutdatedItems set, and the count is decreased once the call returns.
        /// </summary>
        private void RestClient_GetJobLoggingTemplatesCompleted(object sender, GetJobLoggingTemplatesCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetJobLoggingTemplates);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<JobLoggingTemplateXML, long>(e.Result, new DeserializationConfigs { ShouldRemoveOutdatedItems = true });

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetJobLoggingTemplates);
        }

        /// <summary>
        /// Handles the porter users reply and decreases the count under the GetUsers key, not a key
        /// named after the operation.
        /// </summary>
        void RestClient_GetPorterUsersCompleted(object sender, GetPorterUsersCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetUsers);
                AddErrorToList(e.Error);
                return;
            }

            List<PorterUser> deserializedItems = new List<PorterUser>();
            // Each User from the reply is copied onto a fresh PorterUser through CopyProperties.
            foreach (User user in e.Result)
            {
                PorterUser porterUser = new PorterUser();
                try
                {
                    DataManager.Instance.CopyProperties(user, porterUser);
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
                // The PorterUser is added whether or not CopyProperties threw, so the list length
                // always equals the number of users received.
                deserializedItems.Add(porterUser);
            }

            // The received set is saved first and only then compared by RemoveOutdatedItems, so
            // the comparison runs against a store that already holds every received user. For
            // example, 12 users received logs "Successfully saved 12 objects of type" followed by
            // the PorterUser type name.
            DataManager.Instance.SaveItems<PorterUser, long>(deserializedItems,true);

            LoggingHelper.Log(string.Format("Successfully saved {0} objects of type {1}", deserializedItems.Count, typeof(PorterUser).ToString()), LoggingHelper.Type.Info);

            DataManager.Instance.RemoveOutdatedItems<PorterUser, long>(deserializedItems, false);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetUsers);
        }

        /// <summary>
        /// Locations are passed whole to DeserializeAndSaveDataSet with long keys and no configs,
        /// so that method's defaults decide the merge.
        /// </summary>
        void RestClient_GetDefaultLocationsCompleted(object sender, GetDefaultLocationsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDefaultLocations);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<Location, long>(e.Result, null);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDefaultLocations);
        }

        /// <summary>
        /// Resource statuses are stored as PorterStatus with long keys and default deserialisation
        /// settings.
        /// </summary>
        void RestClient_GetResourceStatusesCompleted(object sender, GetResourceStatusesCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetResourceStatuses);
                AddErrorToList(e.Error);
                return;
            }

             DataManager.Instance.DeserializeAndSaveDataSet<PorterStatus, long>(e.Result, null);

             DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetResourceStatuses);
        }

        /// <summary>
        /// Delay reasons use int keys, unlike the long-keyed datasets above, and default
        /// deserialisation settings.
        /// </summary>
        void RestClient_GetDelayReasonsCompleted(object sender, GetDelayReasonsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDelayReasons);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<DelayReason,int>(e.Result, null);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDelayReasons);
        }

        /// <summary>
        /// Postpone reasons are stored with int keys and default deserialisation settings.
        /// </summary>
        void RestClient_GetPostponeReasonsCompleted(object sender, GetPostponeReasonsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetPostponeReasons);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<PostponeReason, int>(e.Result, null);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetPostponeReasons);
        }

        /// <summary>
        /// The parts are saved with ShouldRemoveOutdatedItems off, so parts missing from this reply
        /// stay stored. HardReplace is set for the ones that are present. The PartItem modified
        /// time is then stamped with local DateTime.Now after the save.
        /// </summary>
        void RestClient_GetPartsCompleted(object sender, GetPartsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetParts);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<PartItem, long>(
                e.Result, 
                new DeserializationConfigs 
                { 
                    ShouldRemoveOutdatedItems = false, 
                    HardReplace = true, // to update the parts in dockets
                });

            // Update the last update timestamp
            DataManager.Instance.UpdateModifiedTime<PartItem, long>(DateTime.Now);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetParts);
        }

        /// <summary>
        /// Unlike most write handlers, this one treats a null Result as an error and adds the error
        /// to ErrorList. It has no try/catch around the response handling. The JSON result goes
        /// through ServiceResponse_FromJson, and a null from that is logged at Info level instead
        /// of being applied.
        /// </summary>
        void RestClient_SetJobResumeCompleted(object sender, SetJobResumeCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobResume);
                AddErrorToList(e.Error);
                return;
            }

            ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
            if (serviceResponse != null)
            {
                // Applies the server's answer to the stored PorterJob items, tagged as
                // SetJobResume.
                DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.SetJobResume);
            }
            else
            {
                LoggingHelper.Log("Error while deserialising response from RestClient_SetJobResume", LoggingHelper.Type.Info);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobResume);
        }

        /// <summary>
        /// Same shape as the resume handler, including the null-Result check and ErrorList entry.
        /// The response is applied with the SetJobOnHold modification type.
        /// </summary>
        void RestClient_SetJobOnHoldCompleted(object sender, SetJobOnHoldCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobOnHold);
                AddErrorToList(e.Error);
                return;
            }

            ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
            if (serviceResponse != null)
            {
                DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.SetJobOnHold);
            }
            else
            {
                LoggingHelper.Log("Error while deserialising response from RestClient_SetJobOnHold", LoggingHelper.Type.Info);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobOnHold);
        }

        /// <summary>
        /// Task reject reasons are stored with int keys and default deserialisation settings.
        /// </summary>
        void RestClient_GetTaskRejectReasonsCompleted(object sender, GetTaskRejectReasonsCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetTaskRejectReasons);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet<TaskRejectReason, int>(e.Result, null);

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetTaskRejectReasons);
        }

        /// <summary>
        /// A null Result is not part of the error check here. The result is assigned to
        /// Session.CurrentLocation, and then the whole session object is saved with ShouldLock. A
        /// failure in either step is logged, and the count is still decreased once after the
        /// try/catch.
        /// </summary>
        void RestClient_GetDefaultLocationForPorterCompleted(object sender, GetDefaultLocationForPorterCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDefaultLocationForPorter);
                AddErrorToList(e.Error);
                return;
            }

            try
            {
                DataManager.Instance.Session.CurrentLocation = e.Result;

                DataManager.Instance.SaveItem<UserSession, long>(DataManager.Instance.Session, new ItemSaveConfigs { ShouldLock = true }, true);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetDefaultLocationForPorter);
        }

        /// <summary>
        /// The day's jobs are deserialised as PorterJob with long keys. ShouldSetUserId and
        /// ShouldRemoveOutdatedItems are both set, so that method decides how the user id is
        /// applied and which stored jobs count as outdated.
        /// </summary>
        void RestClient_GetTasksForResourceForDayCompleted(object sender, GetTasksForResourceForDayCompletedEventArgs e)
        {
            if (e == null || e.Error != null || e.Result == null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetTasksForResourceForDay);
                AddErrorToList(e.Error);
                return;
            }

            DataManager.Instance.DeserializeAndSaveDataSet
                                    <PorterJob, long>
                                        (e.Result, new DeserializationConfigs { ShouldSetUserId = true, ShouldRemoveOutdatedItems = true });

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetTasksForResourceForDay);
        }

        /// <summary>
        /// A write handler whose errors are logged and counted but not added to ErrorList. Its
        /// response is applied to Location items with the PorterLocationChange type, not to
        /// PorterJob.
        /// </summary>
        void RestClient_SetDefaultLocationForResourceCompleted(object sender, SetDefaultLocationForResourceCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetDefaultLocationForResource);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    // Both a parse returning null and an exception thrown while applying the
                    // response end with the same single decrease below.
                    DataManager.Instance.HandleServiceResponse<Location, long>(serviceResponse, PorterJob.ModificationType.PorterLocationChange);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetDefaultLocationForResource", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetDefaultLocationForResource);
        }

        /// <summary>
        /// Applies the response to PorterStatus items with PorterStatusChange. Apart from that it
        /// matches the location handler, with logging only and no ErrorList entry.
        /// </summary>
        void RestClient_SetStatusForResourceCompleted(object sender, SetStatusForResourceCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetStatusForResource);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterStatus, long>(serviceResponse, PorterJob.ModificationType.PorterStatusChange);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetStatusForResource", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetStatusForResource);
        }

        /// <summary>
        /// Rejecting a stacked job maps to RejectStackedJobAllocation, while the plain reject
        /// handler below uses RejectTaskAllocation.
        /// </summary>
        void RestClient_RejectStackedJobAllocationCompleted(object sender, RejectStackedJobAllocationCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RejectStackedJobAllocation);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.RejectStackedJobAllocation);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from RejectStackedJobAllocation", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RejectStackedJobAllocation);
        }

        /// <summary>
        /// Applies the response to PorterJob with RejectTaskAllocation and decreases the
        /// RejectJobAllocation count.
        /// </summary>
        void RestClient_RejectJobAllocationCompleted(object sender, RejectJobAllocationCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RejectJobAllocation);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.RejectTaskAllocation);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from RejectJobAllocation", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RejectJobAllocation);
        }

        /// <summary>
        /// Accepting a stacked job uses the AcceptStackedJob modification type.
        /// </summary>
        void RestClient_AcceptStackedJobAllocationCompleted(object sender, AcceptStackedJobAllocationCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptStackedJobAllocation);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.AcceptStackedJob);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from AcceptStackedJobAllocation", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptStackedJobAllocation);
        }

        /// <summary>
        /// A plain accept is applied as AcceptTaskAllocation.
        /// </summary>
        void RestClient_AcceptJobAllocationCompleted(object sender, AcceptJobAllocationCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptJobAllocation);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.AcceptTaskAllocation);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from AcceptJobAllocation", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptJobAllocation);
        }

        /// <summary>
        /// A postponement is applied as PorterJob.ModificationType.Postpone and counted under
        /// SetJobPostponed.
        /// </summary>
        void RestClient_SetJobPostponedCompleted(object sender, SetJobPostponedCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobPostponed);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.Postpone);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from AcceptJobAllocationWithDelay", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobPostponed);
        }

        /// <summary>
        /// Accepting with a delay is applied as AcceptTaskAllocationWithDelay.
        /// </summary>
        void RestClient_AcceptJobAllocationWithDelayCompleted(object sender, AcceptJobAllocationWithDelayCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptJobAllocationWithDelay);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.AcceptTaskAllocationWithDelay);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from AcceptJobAllocationWithDelay", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.AcceptJobAllocationWithDelay);
        }

        /// <summary>
        /// SetJobStatus is applied with the TaskStarted modification type, the same one SetJobStart
        /// uses, so both replies reach HandleServiceResponse identically.
        /// </summary>
        void RestClient_SetJobStatusCompleted(object sender, SetJobStatusCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobStatus);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskStarted);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobStatus", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobStatus);
        }

        /// <summary>
        /// Sign-off replies are applied as TaskFinishedSecondarySignOff, kept apart from the plain
        /// TaskFinished used by SetJobComplete.
        /// </summary>
        void RestClient_SetJobSignOffCompleted(object sender, SetJobSignOffCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobSignOff);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskFinishedSecondarySignOff);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobSignOff", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobSignOff);
        }

        /// <summary>
        /// Job completion is applied as TaskFinished and counted under SetJobComplete.
        /// </summary>
        void RestClient_SetJobCompleteCompleted(object sender, SetJobCompleteCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobComplete);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskFinished);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobComplete", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobComplete);
        }

        /// <summary>
        /// Security-check completion has its own TaskSecurityFinished modification type and
        /// SetSecurityCheckJobComplete count.
        /// </summary>
        void RestClient_SetSecurityCheckJobCompleteCompleted(object sender, SetSecurityCheckJobCompleteCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetSecurityCheckJobComplete);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskSecurityFinished);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobComplete", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetSecurityCheckJobComplete);
        }

        /// <summary>
        /// The count key here is StartTaskWithDelay, which differs from the operation name. The
        /// response is applied as TaskStartedWithDelay.
        /// </summary>
        void RestClient_SetJobStartWithDelayCompleted(object sender, SetJobStartWithDelayCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.StartTaskWithDelay);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskStartedWithDelay);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobStartWithDelay", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.StartTaskWithDelay);
        }

        /// <summary>
        /// Cancelling a stacked job is applied as CancelStackedJob, separate from the plain
        /// CancelJob handler below.
        /// </summary>
        void RestClient_CancelStackedJobCompleted(object sender, CancelStackedJobCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.CancelStackedJob);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.CancelStackedJob);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from CancelStackedJob", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.CancelStackedJob);
        }

        /// <summary>
        /// Applies the cancel response as CancelJob and decreases the CancelJob count.
        /// </summary>
        void RestClient_CancelJobCompleted(object sender, CancelJobCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.CancelJob);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.CancelJob);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from CancelJob", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.CancelJob);
        }

        /// <summary>
        /// Job start is applied as TaskStarted and counted under SetJobStart.
        /// </summary>
        void RestClient_SetJobStartCompleted(object sender, SetJobStartCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobStart);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskStarted);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobStart", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SetJobStart);
        }

        /// <summary>
        /// Arrival is counted and applied under the TaskArrived name, not SetPorterArrived.
        /// </summary>
        void RestClient_SetPorterArrivedCompleted(object sender, SetPorterArrivedCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.TaskArrived);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.TaskArrived);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetPorterArrived", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.TaskArrived);
        }

        /// <summary>
        /// Counted under the SelectedManually key and applied with the modification type of the
        /// same name.
        /// </summary>
        void RestClient_SetJobSelectedManuallyCompleted(object sender, SetJobSelectedManuallyCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SelectedManually);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.SelectedManually);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from SetJobSelectedManually", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }


            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.SelectedManually);
        }

        /// <summary>
        /// Public, unlike the other handlers, and not tied to any active-service count. The raw
        /// result is stored in mSynch.PartAvailabilityLast without decompression. On error nothing
        /// is written, so the previous value remains.
        /// </summary>
        public void RestClient_CheckPartAvailabilityCompleted(object sender, CheckPartAvailabilityCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }

            try
            {
                DataManager.Instance.mSynch.PartAvailabilityLast = e.Result;
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
        }

        /// <summary>
        /// Not counted. The compressed reply is inflated and left in mSynch.SubmittedPartsResponse.
        /// On error or a failed decompression that property keeps its earlier value.
        /// </summary>
        void RestClient_SubmitPartsOrderCompleted(object sender, SubmitPartsOrderCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }

            try
            {
                SerializationHelper serializationHelper = new SerializationHelper();
                string decompressedResult = serializationHelper.DecompressByteArray_ToString(e.Result);
                DataManager.Instance.mSynch.SubmittedPartsResponse = decompressedResult;
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
        }

        /// <summary>
        /// Applies the response as RequestAdditionalPorter, with one decrease of the matching count
        /// on every path.
        /// </summary>
        void RestClient_RequestAdditionalPorterCompleted(object sender, RequestAdditionalPorterCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RequestAdditionalPorter);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.RequestAdditionalPorter);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from RequestAdditionalPorter", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.RequestAdditionalPorter);
        }

        /// <summary>
        /// Deallocation is applied as DeallocatePorter, with the same single decrease after the
        /// try/catch.
        /// </summary>
        void RestClient_DeallocatePorterCompleted(object sender, DeallocatePorterCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.DeallocatePorter);
                return;
            }

            try
            {
                ServiceResponse serviceResponse = DataManager.Instance.ServiceResponse_FromJson(e.Result);
                if (serviceResponse != null)
                {
                    DataManager.Instance.HandleServiceResponse<PorterJob, long>(serviceResponse, PorterJob.ModificationType.DeallocatePorter);
                }
                else
                {
                    LoggingHelper.Log("Error while deserialising response from DeallocatePorter", LoggingHelper.Type.Info);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.DeallocatePorter);
        }

        /// <summary>
        /// Not counted. The messages-arrived trigger fires before the reply is decoded, so
        /// listeners are notified even when decoding fails. The decoded text is used only for the
        /// Info log, and a decode failure is dropped with no log entry.
        /// </summary>
        void RestClient_CloseInternalMessageCompleted(object sender, CloseInternalMessageCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }

            DataManager.Instance.mSynch.OnMessagesArrivedTrigger();

            try
            {
                SerializationHelper serializationHelper = new SerializationHelper();
                string decompressedResult = serializationHelper.DecompressByteArray_ToString(e.Result);
                LoggingHelper.Log("Response from 'CloseInternalMessage': " + decompressedResult, LoggingHelper.Type.Info);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs the decompressed reply and does nothing else: no trigger, no storage and no count.
        /// A decode failure produces no log entry.
        /// </summary>
        void RestClient_SendInternalMessageCompleted(object sender, SendInternalMessageCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }

            try
            {
                SerializationHelper serializationHelper = new SerializationHelper();
                string decompressedResult = serializationHelper.DecompressByteArray_ToString(e.Result);
                LoggingHelper.Log("Response from 'SendInternalMessage': " + decompressedResult, LoggingHelper.Type.Info);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On error only the count is decreased and the error logged, with no ErrorList entry. The
        /// success path replaces the stored messages and raises the two message triggers.
        /// </summary>
        void RestClient_GetInternalMessagesForPorterCompleted(object sender, GetInternalMessagesForPorterCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetInternalMessages);
                return;
            }

            try
            {
                // The reply is deserialised with Guid keys while existing messages are read with
                // long keys. New messages are found by comparing Id values through Equals. For
                // example, stored ids {A, B} and received {B, C} give NewItems {C}.
                List<PorterMessage> allMessages = SerializationHelper.Instance.DerializeDataSetObjects<PorterMessage, Guid>(e.Result);
                List<PorterMessage> ExistingItems = DataManager.Instance.GetItems<PorterMessage, long>().ToList<PorterMessage>();
                // NewItems must be computed before the save below, because afterwards every
                // received message would already be in storage and none would count as new.
                List<PorterMessage> NewItems = allMessages.Where(i => ExistingItems.Any(si => si.Id.Equals(i.Id)) == false).ToList<PorterMessage>();

                // The full reply is saved and then used as the reference set for
                // RemoveOutdatedItems, called here with true.
                DataManager.Instance.SaveItems<PorterMessage, long>(allMessages, true);
                DataManager.Instance.RemoveOutdatedItems<PorterMessage, long>(allMessages, true);
                // Fires on every successful refresh, even when nothing changed.
                DataManager.Instance.mSynch.OnMessagesArrivedTrigger();

                // The new-message trigger fires only if at least one new message has fromDevice
                // false. For example, if the only new message C has fromDevice true, only the
                // messages-arrived trigger above runs.
                if (NewItems.Where(x => x.fromDevice == false).Any())
                    DataManager.Instance.mSynch.OnNewMessageArrivedTrigger();
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            DataManager.Instance.mSynch.DecreaseActiveService(SynchronisationHelper.ServiceName.GetInternalMessages);
        }

        /// <summary>
        /// Only errors are acted on, and only by logging. A successful result is ignored and no
        /// count is involved.
        /// </summary>
        void RestClient_UpdateResourceDeviceNameCompleted(object sender, UpdateResourceDeviceNameCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }
        }

        /// <summary>
        /// Like the device-name handler, this only logs errors and ignores the result.
        /// </summary>
        void RestClient_UpdateResourceFMCTokenCompleted(object sender, UpdateResourceFMCTokenCompletedEventArgs e)
        {
            if (e == null || e.Error != null)
            {
                LoggingHelper.Log(e.Error, LoggingHelper.Type.Exception);
                return;
            }
        }

        #endregion

        #endregion

        #region Connection

        /// <summary>
        /// Runs when OpenAsync finishes, and the completion arguments are not read. For example, an
        /// OP_Timeout of 60 gives a one-minute per-operation timeout, independent of the
        /// 30-second-style values the binding takes from HTTP_Timeout.
        /// </summary>
        private void RestClient_OpenCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Handlers for the service operations are attached only once the channel has opened.
            // Until this runs, any call's completion event has no handler here, so its result is
            // never stored and its pending-service count is never decreased.
            // The operation timeout comes from OP_Timeout, kept apart from the binding's
            // HTTP_Timeout, in seconds. The channel is read only once it
            // is open: reading it earlier opens the factory and the client's own open then fails.
            RestClient.InnerChannel.OperationTimeout = new System.TimeSpan(0, 0, AppConfig.OP_Timeout);
            RegisterEvents();
        }
       
        #endregion

        #region Private Methods


        /// <summary>
        /// Appends to the shared mSynch.ErrorList. Handlers that also treat a null Result as an
        /// error can reach this with a null Error, and that value is passed on unchanged.
        /// </summary>
        private void AddErrorToList(Exception error)
        {
            DataManager.Instance.mSynch.ErrorList.Add(error);
        }

        #endregion

    }
}
