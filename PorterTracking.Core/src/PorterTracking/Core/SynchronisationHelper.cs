/*
 * Tracks outstanding web-service requests for a porter app, sends locally modified session and job
 * data to the server, and requests fresh configuration and task data. Each outgoing request first
 * raises a per-service counter in ActiveWebserviceCalls, and IsSynchronising is recomputed from
 * those counters, raising OnSynchronisingChanged when it flips. DecreaseActiveService also raises
 * the static SynchResponseReceivedTriggered event with the service name, and a timer clears every
 * counter once calls have stayed open longer than AppConfig.Synch_Timeout minutes.
 * SynchPorterItems_Async is the main entry: it uploads pending changes and then requests the day's
 * data, all as fire-and-forget calls on WebServiceManager.RestClient. The parts and logged-job
 * methods instead poll a public response field until it is filled or 20 seconds pass.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Amoenus.PclTimer;
using PorterTracking.Core.Models;
using PorterTracking.Core.Models.Synch;
using System.Collections.Generic;
using System.Linq;

namespace PorterTracking.Core
{
    public class SynchronisationHelper
    {
        /// <summary>
        /// Each instance event starts with an empty handler, so raising it does nothing when no one
        /// has subscribed.
        /// </summary>
        public event EventHandler OnMessagesArrived = delegate { };
        public event EventHandler OnNewMessageArrived = delegate { };
        public event EventHandler OnSynchronisingChanged = delegate { };
        /// <summary>
        /// Static, so every SynchronisationHelper instance raises the same event and subscribers
        /// get responses from all of them; it starts null, which is why
        /// TriggerSynchResponseReceived checks for a handler.
        /// </summary>
        public static event SynchResponseReceived SynchResponseReceivedTriggered;
        public List<Exception> ErrorList = new List<Exception>();

        /// <summary>
        /// Every request in this class goes through this manager's RestClient;
        /// ResetWebserviceManager swaps it for a new one without touching the counters.
        /// </summary>
        private WebServiceManager WebServiceManager;
        private bool isSynchronising;
        /// <summary>
        /// Passed to the PCLTimer together with TimerCallBack in the constructor.
        /// </summary>
        int DelayTimeInSeconds = 2;
        /// <summary>
        /// Number of open requests per service; a service with no entry or a count of 0 counts as
        /// idle. The timer callback and a sync with no session replace the whole dictionary instead
        /// of editing it.
        /// </summary>
        public Dictionary<ServiceName, int> ActiveWebserviceCalls;
        /// <summary>
        /// Guards the counter updates in IncreaseActiveService and DecreaseActiveService.
        /// </summary>
        private readonly Mutex mut = new Mutex();
        /// <summary>
        /// Held for the whole of SynchPorterItems_Async so only one sync pass runs at a time.
        /// </summary>
        private readonly Mutex SynchInvokeMut = new Mutex();
        private readonly Mutex ServiceInvokeMut = new Mutex();
        /// <summary>
        /// Response slots for the polled requests: CheckAvailability_Async waits for
        /// PartAvailabilityLast to become non-null, and the two string slots are awaited until they
        /// hold a non-empty string.
        /// </summary>
        public decimal? PartAvailabilityLast = null;
        public string SubmittedPartsResponse = null;
        public string InsertLoggedJobResponse = null;
        PCLTimer _staleCallsTimer;
        /// <summary>
        /// Set on every IncreaseActiveService call; until the first one it is DateTime.MinValue,
        /// but the timer only acts when some counter is above zero, which needs an increase first.
        /// </summary>
        DateTime LastSynchTimeInvoked;

        /// <summary>
        /// Resolves IGeneralMethods from the service container to build the manager, then starts
        /// the stale-call timer, so the counters exist before the first callback reads them.
        /// </summary>
        public SynchronisationHelper()
        {
            var generalMethods = (IGeneralMethods)ServiceContainer.Resolve(typeof(IGeneralMethods));
            WebServiceManager = new WebServiceManager(generalMethods);
            ActiveWebserviceCalls = new Dictionary<ServiceName, int>();
            _staleCallsTimer = new PCLTimer(TimerCallBack, DelayTimeInSeconds);
        }

        /// <summary>
        /// Resolves IGeneralMethods again and builds a fresh manager; open counters, events and the
        /// timer carry over unchanged.
        /// </summary>
        public void ResetWebserviceManager()
        {
            var generalMethods = (IGeneralMethods)ServiceContainer.Resolve(typeof(IGeneralMethods));
            WebServiceManager = new WebServiceManager(generalMethods);
        }

        /// <summary>
        /// Compares the client's communication state with the WCF Opened value; any other state,
        /// such as Created or Faulted, gives false.
        /// </summary>
        public bool IsClientStateOpened()
        {
            return WebServiceManager.RestClient.State == System.ServiceModel.CommunicationState.Opened;
        }

        /// <summary>
        /// Races the polling task against a plain delay of the same length and returns true only
        /// when the poll finishes first and reports an opened client. With the default 5000 ms, the
        /// poll checks about every 100 ms, roughly 50 times, before giving up.
        /// </summary>
        public async Task<bool> AwaitForOpeningStage(int timeout = 5000)
        {
            System.Threading.Tasks.Task<bool> OpenTask = StartAwaitForOpeningStage(timeout);
            if (await System.Threading.Tasks.Task.WhenAny(OpenTask, System.Threading.Tasks.Task.Delay(timeout)) == OpenTask)
            {
                if ((await OpenTask))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the loop only through a return: true as soon as the client reports Opened, false
        /// once the deadline computed at the start has passed.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> StartAwaitForOpeningStage(int Miliseconds)
        {
            DateTime ToTime = DateTime.Now.AddMilliseconds(Miliseconds);
            bool Waiting = true;
            bool WaitingSuccessfull = false;

            while (Waiting)
            {
                if (DateTime.Now > ToTime)
                    return false;
                if (IsClientStateOpened())
                    return true;
                await System.Threading.Tasks.Task.Delay(100);
            }
            return WaitingSuccessfull;
        }

        /// <summary>
        /// Measures the absolute minutes since the last request was started and, when some counter
        /// is still above zero past AppConfig.Synch_Timeout, drops all counters so IsSynchronising
        /// can fall back to false. With a timeout of 5 and the last call started 7 minutes ago, 7
        /// &gt; 5 and the counters are cleared.
        /// </summary>
        private void TimerCallBack()
        {
            TimeSpan duration = LastSynchTimeInvoked - DateTime.Now;
            // Math.Abs makes the order of subtraction above irrelevant, because duration is
            // negative whenever the last call lies in the past.
            double minutes = Math.Abs(duration.TotalMinutes);
            if(HasActiveCalls() && minutes > AppConfig.Synch_Timeout)
            {
                ActiveWebserviceCalls = new Dictionary<ServiceName, int>();
                UpdateSynchStatus();
                LoggingHelper.Log("Timeout exceeted , counters reset", LoggingHelper.Type.Info); 
            }
        }

        /// <summary>
        /// The setter raises OnSynchronisingChanged only when the value really changes, so repeated
        /// UpdateSynchStatus calls with the same result stay silent.
        /// </summary>
        public bool IsSynchronising
        {
            get { return isSynchronising; }
            set
            {
                var old = isSynchronising;
                isSynchronising = value;
                if (OnSynchronisingChanged != null
                    && old != value)
                {
                    OnSynchronisingChanged(this, EventArgs.Empty);
                }
            }
        }

        public void OnMessagesArrivedTrigger()
        {
            if (OnMessagesArrived != null)
            {
                OnMessagesArrived(this, EventArgs.Empty);
            }
        }

       
        public void OnNewMessageArrivedTrigger()
        {
            if (OnNewMessageArrived != null)
            {
                OnNewMessageArrived(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keys for ActiveWebserviceCalls and the value passed to SynchResponseReceivedTriggered;
        /// each counted request method uses one of these names.
        /// </summary>
        public enum ServiceName
        {
            GetUsers,
            GetDefaultLocations,
            GetResourceStatuses,
            GetDelayReasons,
            GetPostponeReasons,
            GetTaskRejectReasons,

            GetTasksForResourceForDay,
            GetDefaultLocationForPorter,
            SetDefaultLocationForResource,
            SetStatusForResource,
            AcceptJobAllocation,
            AcceptJobAllocationWithDelay,
            RejectJobAllocation,
            SetJobStatus,
            StartTaskWithDelay,
            SetJobComplete,
            SetSecurityCheckJobComplete,
            SetJobPostponed,
            SetJobOnHold,
            SetJobStart,
            TaskArrived,
            RequestAdditionalPorter,
            DeallocatePorter,
            SetJobResume,
            SelectedManually,
            GetParts,
            RejectStackedJobAllocation,
            AcceptStackedJobAllocation,
            CancelStackedJob,
            CancelJob,
            GetJobLoggingTemplates,
            GetOptionLists,
            GetInternalMessages,
            SetJobSignOff,
            GetCurrentStatusForResource

        }

        public delegate void SynchResponseReceived(ServiceName service);

        /// <summary>
        /// Counts one more open request for the service and marks the current time as the last
        /// request start, then recomputes IsSynchronising, so subscribers see the sync begin before
        /// the request itself is sent by the caller.
        /// </summary>
        public void IncreaseActiveService(ServiceName service)
        {
            // WaitOne(1000) returns false after a second without the lock, so the loop keeps
            // retrying until this thread owns the mutex; the finally below must release it on the
            // same thread.
            do { } while
              (!mut.WaitOne(1000));
            try
            {
                if (ActiveWebserviceCalls.ContainsKey(service))
                {
                    ActiveWebserviceCalls[service] += 1;
                }
                else
                {
                    ActiveWebserviceCalls.Add(service, 1);
                }
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            finally
            {
                mut.ReleaseMutex();
            }

            // Runs after the mutex is released, so the status event handlers do not run while the
            // counter lock is held.
            try
            {
                LastSynchTimeInvoked = DateTime.Now;
                UpdateSynchStatus();
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
        }

        /// <summary>
        /// Updates the service's counter under the same mutex as IncreaseActiveService, then raises
        /// SynchResponseReceivedTriggered for that service and recomputes IsSynchronising. A
        /// service that was never counted has no entry and is left out.
        /// </summary>
        public void DecreaseActiveService(ServiceName service)
        {
            do { } while
              (!mut.WaitOne(1000));
            try
            {
                if (ActiveWebserviceCalls.ContainsKey(service))
                {
                    ActiveWebserviceCalls[service] = 0;
                    if (ActiveWebserviceCalls[service] < 0)
                    {
                        ActiveWebserviceCalls[service] = 0;
                    }
                }
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            finally
            {
                mut.ReleaseMutex();
            }

            // The event is raised before IsSynchronising is recomputed, so a response handler
            // still sees the old synchronising state.
            try
            {
                TriggerSynchResponseReceived(service);
                UpdateSynchStatus();

            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
        }

        private void TriggerSynchResponseReceived(ServiceName service)
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = SynchResponseReceivedTriggered;
            if (handler != null)
                handler(service);
        }

        private void UpdateSynchStatus()
        {
            IsSynchronising = HasActiveCalls();
        }

        /// <summary>
        /// Scans a copy of the dictionary and stops at the first count above zero; an empty
        /// dictionary gives false.
        /// </summary>
        public bool HasActiveCalls()
        {
            var HasActiveCalls = false;
            // Iterating a copy keeps the loop from failing with a collection-modified error if a
            // counter is added while it runs.
            var tempDictionairy = new Dictionary<ServiceName, int>(ActiveWebserviceCalls);
            foreach (var entry in tempDictionairy)
            {
                if (entry.Value > 0)
                {
                    HasActiveCalls = true;
                    break;
                }
            }
            return HasActiveCalls;
        }

        /// <summary>
        /// Returns false without sending anything when a sync is already running (unless
        /// ForceSynch) or there is no session, and true once every upload and the data download
        /// have been dispatched, which happens before any of them complete. An exception is logged
        /// and also yields false.
        /// </summary>
        public async Task<bool> SynchPorterItems_Async(bool ForceSynch = false)
        {
            // The body has no await, so the whole method runs on the thread that took this mutex
            // and the finally can release it; an await added inside would break that.
            do { } while
              (!SynchInvokeMut.WaitOne(1000));
            try
            {
                UpdateSynchStatus();
                // ForceSynch skips this guard and starts a new pass even while earlier requests
                // are still counted.
                if(IsSynchronising && !ForceSynch)
                {
                    if (IsSynchronising)
                    {
                        LoggingHelper.Log(string.Format("Synch did not start. Reason: IsSynchronising is true"), LoggingHelper.Type.Info);
                    }
                    return false;
                }

                // Without a session there is no user to sync for, so all counters are dropped and
                // IsSynchronising is recomputed, which turns it off.
                if(DataManager.Instance.Session == null)
                {
                    LoggingHelper.Log(string.Format("Synch did not start. Reason: Session is null"), LoggingHelper.Type.Info);
                    ActiveWebserviceCalls = new Dictionary<ServiceName, int>();
                    UpdateSynchStatus();
                    return false;
                }
                var UserId = DataManager.Instance.Session.pkUserId;
                var HasChanges = false;
                // A modified session sends the porter's current status, when one is stored, and
                // the current location before any job changes.
                if (DataManager.Instance.Session.GetEntityState() == ClientEntityState.Modified)
                {
                    HasChanges = true;
                    if (DataManager.Instance.Session != null)
                    {
                        var userStatus = DataManager.Instance.GetUserStatus();
                        if (userStatus != null)
                        {
                            SetPorterStatus_Async(true, UserId, userStatus.StatusId, userStatus.ModifiedClient);
                        }
                        SetPorterNewLocation_Async(true, UserId, DataManager.Instance.Session.CurrentLocation);
                    }
                }

                // Only this user's jobs with a Modified state are uploaded; ToList fixes the set
                // so the later stacked-job lookups work over the same list.
                var modifiedJobs = DataManager.Instance.GetItems<PorterJob, long>().Where(x => x.GetEntityState() == ClientEntityState.Modified && x.pkUserId == UserId).ToList();
                            
                if (modifiedJobs.Any())
                {
                    HasChanges = true;
                    var sentStackedJobKeys = new List<string>();
                    foreach (PorterJob job in modifiedJobs)
                    {
                        var modifications = job.GetModifications();
                        foreach (PorterJob.ModificationType modType in modifications)
                        {
                            // The three stacked-job modifications act on the parent job, so they
                            // are sent once per parent and type rather than once per stacked
                            // child.
                            if (modType == PorterJob.ModificationType.RejectStackedJobAllocation || 
                                modType == PorterJob.ModificationType.AcceptStackedJob || 
                                modType == PorterJob.ModificationType.CancelStackedJob)
                            {
                                if (modType == PorterJob.ModificationType.CancelStackedJob)
                                {
                                    var FollowingJobs = modifiedJobs.Where(x => x.IsStackedJob && x.fkParentJobId == job.fkParentJobId).ToList();
                                    var CurrentJobIndex = FollowingJobs.FindIndex(x => x.Id == job.Id) + 1;
                                    for(int i = CurrentJobIndex; i < FollowingJobs.Count -2; i++)
                                    {
                                        var ActiveModificationCancel = FollowingJobs.ElementAt(i).GetModifications().Exists(x => x == PorterJob.ModificationType.CancelStackedJob);
                                    }
                                }

                                // The key joins parent id and modification type, for example
                                // parent 42 with AcceptStackedJob gives "42_AcceptStackedJob", so
                                // a second child of parent 42 with the same modification adds no
                                // second call.
                                var HashKey = string.Format("{0}_{1}", job.fkParentJobId, modType.ToString());
                                if (!sentStackedJobKeys.Exists(x=> x == HashKey))
                                {
                                    SynchModificationsByType(modType, job);
                                    sentStackedJobKeys.Add(HashKey);
                                }
                            }
                            else
                            {
                                SynchModificationsByType(modType, job);
                            }
                        }
                    }
                }

                if (HasChanges)
                {
                    // The download runs after the uploads have been started; GetPorterData_Async
                    // only checks its own task-download counter, so the upload counters raised
                    // just before do not block it.
                    GetPorterData_Async(UserId, DateTime.Now.Date, false);
                }
                else
                {
                    GetPorterData_Async(UserId, DateTime.Now.Date, false);
                }
                return true;
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            finally
            {
                SynchInvokeMut.ReleaseMutex();
            }
            return false;
        }

        /// <summary>
        /// Maps one job modification to its service call, each sent as online; modification types
        /// with no case here send nothing. Stacked-job cases pass the parent job id where the other
        /// cases pass the task id.
        /// </summary>
        private void SynchModificationsByType(PorterJob.ModificationType modType, PorterJob job)
        {
            switch (modType)
            {
                case PorterJob.ModificationType.AcceptTaskAllocation:
                    AcceptJobAllocation_Async(true, job.pkUserId, job.pkJobTaskId);
                    break;
                case PorterJob.ModificationType.AcceptTaskAllocationWithDelay:
                    AcceptJobAllocationWithDelay_Async(true, job.pkUserId, job.pkJobTaskId, job.StartTaskDelayReasonId, job.StartTaskDelayMinutes);
                    break;
                case PorterJob.ModificationType.RejectTaskAllocation:
                    RejectJobAllocation_Async(true, job.pkUserId, job.pkJobTaskId, job.RejectReasonId, job.CustomRejectReason);
                    break;
                case PorterJob.ModificationType.TaskStarted:
                    SetJobStart_Async(true, job);
                    break;
                case PorterJob.ModificationType.TaskStartedWithDelay:
                    SetJobStartWithDelay_Async(true, job);
                    break;
                case PorterJob.ModificationType.TaskFinished:
                // Both plain finish types send the same completion payload built by
                // PrepareJobForUpload.
                case PorterJob.ModificationType.TaskFinishedWithSignOff:
                    SetJobComplete_Async(true, DataManager.Instance.PrepareJobForUpload(job));
                    break;
                // Security-check finishes use their own upload payload and service, with or
                // without sign-off.
                case PorterJob.ModificationType.TaskSecurityFinished:
                case PorterJob.ModificationType.TaskSecurityFinishedWithSignOff:
                    SetSecurityCheckJobCompleteAsync(true, DataManager.Instance.PrepareSecurityJobForUpload(job));
                    break;
                case PorterJob.ModificationType.TaskFinishedSecondarySignOff:
                    // A secondary sign-off sends the time spent through the sign-off call, as CompleteJob does.
                    SetJobSignOff_Async(true, DataManager.Instance.PrepareJobTimeSpentForUpload(job));
                    break;
                case PorterJob.ModificationType.CancelJob:
                    CancelJob_Async(true, job);
                    break;
                case PorterJob.ModificationType.TaskArrived:
                    TaskArrived_Async(true, job);
                    break;
                case PorterJob.ModificationType.RequestAdditionalPorter:
                    RequestAdditionalPorter_Async(true, job);
                    break;
                case PorterJob.ModificationType.DeallocatePorter:
                    DeallocatePorter_Async(true, job);
                    break;
                case PorterJob.ModificationType.Postpone:
                    PostponeJob_Async(true, job);
                    break;
                case PorterJob.ModificationType.SetJobOnHold:
                    SetJobOnHold_Async(true, job);
                    break;
               case PorterJob.ModificationType.SetJobResume:
                    SetJobResume_Async(true, job);
                    break;
               case PorterJob.ModificationType.SelectedManually:
                    SetTaskSelectedManually_Async(true, job);
                    break;
                case PorterJob.ModificationType.AcceptStackedJob:
                    AcceptStackedJobAllocation_Async(true, job.pkUserId, job.fkParentJobId);
                    break;
                case PorterJob.ModificationType.RejectStackedJobAllocation:
                    RejectStackedJobAllocation_Async(true, job.pkUserId, job.fkParentJobId, job.RejectReasonId);
                    break;
                case PorterJob.ModificationType.CancelStackedJob:
                    CancelStackedJob_Async(true, job.pkUserId, job.fkParentJobId, job.RejectReasonId);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Skipped entirely while any request is counted; otherwise starts every configuration
        /// download, each counted before its request goes out so IsSynchronising is already true
        /// while it is pending.
        /// </summary>
        public void GetConfigData_Async()
        {
            if (IsSynchronising)
                return;

            IncreaseActiveService(ServiceName.GetUsers);
            WebServiceManager.RestClient.GetPorterUsersAsync();

            IncreaseActiveService(ServiceName.GetDefaultLocations);
            WebServiceManager.RestClient.GetDefaultLocationsAsync();

            IncreaseActiveService(ServiceName.GetResourceStatuses);
            WebServiceManager.RestClient.GetResourceStatusesAsync();

            IncreaseActiveService(ServiceName.GetDelayReasons);
            WebServiceManager.RestClient.GetDelayReasonsAsync();

            IncreaseActiveService(ServiceName.GetTaskRejectReasons);
            WebServiceManager.RestClient.GetTaskRejectReasonsAsync();

            // Parts and postpone reasons are requested only when the matching application flag is
            // set; GetPartsAsync is passed null here.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts))
            {
                IncreaseActiveService(ServiceName.GetParts);
                WebServiceManager.RestClient.GetPartsAsync(null);
            }

            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AddPostpone))
            {
                IncreaseActiveService(ServiceName.GetPostponeReasons);
                WebServiceManager.RestClient.GetPostponeReasonsAsync();
            }

            IncreaseActiveService(ServiceName.GetJobLoggingTemplates);
            WebServiceManager.RestClient.GetJobLoggingTemplatesAsync();

            IncreaseActiveService(ServiceName.GetOptionLists);
            WebServiceManager.RestClient.GetOptionListsAsync();
        }

        /// <summary>
        /// Requests the porter's tasks, default location, optionally current status and internal
        /// messages, without waiting for any response.
        /// </summary>
        public void GetPorterData_Async(long UserId, DateTime date, bool IsLogin = false)
        {
            // Skipped only while an earlier download of the porter's tasks is open, so the uploads
            // a sync starts just before it do not hold it back.
            if (ActiveWebserviceCalls.TryGetValue(ServiceName.GetTasksForResourceForDay, out var open) && open > 0)
                return;

            // Takes today's local date and only relabels its Kind as Utc; the clock value itself
            // is not converted.
            var theDate = DateTime.SpecifyKind(DateTime.Now.Date, DateTimeKind.Utc);

            //if theres no Specific Date Add then just do today only
            IncreaseActiveService(ServiceName.GetTasksForResourceForDay);
            WebServiceManager.RestClient.GetTasksForResourceForDayAsync(UserId, theDate);

            IncreaseActiveService(ServiceName.GetDefaultLocationForPorter);
            WebServiceManager.RestClient.GetDefaultLocationForPorterAsync(UserId);


            // The server status is fetched only outside login and when the app does not keep
            // status changes made offline.
            if (!IsLogin && !AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UseStatusChangeFromOffline))
            {
                IncreaseActiveService(ServiceName.GetCurrentStatusForResource);
                WebServiceManager.RestClient.GetCurrentStatusForResourceAsync(UserId);
            }


            // Message fetching goes through GetInternalMessagesForPorter_Async, which raises no
            // counter, so it never affects IsSynchronising.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.UsePorterMessages))
            {
                GetInternalMessagesForPorter_Async(true, UserId);
            }
        }

        /// <summary>
        /// Does nothing while a sync is running, the same guard as GetConfigData_Async.
        /// </summary>
        public void GetUsers_Async()
        {
            if (IsSynchronising)
                return;

            IncreaseActiveService(ServiceName.GetUsers);
            WebServiceManager.RestClient.GetPorterUsersAsync();
        }

        /// <summary>
        /// Here parts are requested for the given date, unlike GetConfigData_Async, which passes
        /// null; both requests are skipped while a sync is running.
        /// </summary>
        public void GetUsersAndRequestParts_Async(DateTime thedate)
        {
            if (IsSynchronising)
                return;

            IncreaseActiveService(ServiceName.GetUsers);
            WebServiceManager.RestClient.GetPorterUsersAsync();

            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts))
            {
                IncreaseActiveService(ServiceName.GetParts);
                WebServiceManager.RestClient.GetPartsAsync(thedate);
            }
        }

        /// <summary>
        /// Every single-call method below follows one pattern: with IsOnline false nothing is sent
        /// or counted; otherwise the service counter is raised and then the request is started.
        /// </summary>
        internal void SetPorterNewLocation_Async(bool IsOnline, long userId, long locationId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetDefaultLocationForResource);
                WebServiceManager.RestClient.SetDefaultLocationForResourceAsync(userId, locationId);
            }
        }

        public void SetPorterStatus_Async(bool IsOnline, long userId, long statusId, DateTime? StatusChangeTime)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetStatusForResource);
                WebServiceManager.RestClient.SetStatusForResourceAsync(userId, statusId, StatusChangeTime);
            }
        }

        public void AcceptJobAllocation_Async(bool IsOnline, long userId, long taskId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.AcceptJobAllocation);
                WebServiceManager.RestClient.AcceptJobAllocationAsync(userId, taskId);
            }
        }

        public void AcceptStackedJobAllocation_Async(bool IsOnline, long userId, long taskId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.AcceptStackedJobAllocation);
                WebServiceManager.RestClient.AcceptStackedJobAllocationAsync(userId, taskId);
            }
        }

        public void CancelStackedJob_Async(bool IsOnline, long userId, long taskId, long cancelReasonId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.CancelStackedJob);
                WebServiceManager.RestClient.CancelStackedJobAsync(userId, taskId, cancelReasonId);
            }
        }
        public void AcceptJobAllocationWithDelay_Async(bool IsOnline, long userId, long taskId, long delayReasonId, Int16 minutes)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.AcceptJobAllocationWithDelay);
                WebServiceManager.RestClient.AcceptJobAllocationWithDelayAsync(userId, taskId, delayReasonId, minutes);
            }
        }

        public void RejectJobAllocation_Async(bool IsOnline, long userId, long taskId, long reasonId, string CustomReason)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.RejectJobAllocation);
                // An empty custom reason is sent as null, so the server gets either real text or
                // no value.
                WebServiceManager.RestClient.RejectJobAllocationAsync(userId, taskId, reasonId, string.IsNullOrEmpty(CustomReason) ? null : CustomReason);
            }
        }

        public void RejectStackedJobAllocation_Async(bool IsOnline, long userId, long taskId, long reasonId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.RejectStackedJobAllocation);
                // The stacked rejection always sends null for the free-text reason.
                WebServiceManager.RestClient.RejectStackedJobAllocationAsync(userId, taskId, reasonId, null);
            }
        }

        public void SetJobStatus_Async(bool IsOnline, long taskId, long statusId)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobStatus);
                WebServiceManager.RestClient.SetJobStatusAsync(taskId, statusId);
            }
        }

        public void SetJobStart_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobStart);
                WebServiceManager.RestClient.SetJobStartAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        public void SetJobStartWithDelay_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.StartTaskWithDelay);
                WebServiceManager.RestClient.SetJobStartWithDelayAsync(job.pkUserId, job.pkJobTaskId, job.StartTaskDelayReasonId, job.StartTaskDelayMinutes);
            }
        }

        public void SetJobSignOff_Async(bool IsOnline, byte[] signOffData)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobSignOff);
                WebServiceManager.RestClient.SetJobSignOffAsync(signOffData);
            }
        }

        public void SetJobComplete_Async(bool IsOnline, byte[] comepleteJobData)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobComplete);
                WebServiceManager.RestClient.SetJobCompleteAsync(comepleteJobData);
            }
        }
        public void SetSecurityCheckJobCompleteAsync(bool IsOnline, byte[] comepleteJobData)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetSecurityCheckJobComplete);
                WebServiceManager.RestClient.SetSecurityCheckJobCompleteAsync(comepleteJobData);
            }
        }

        public void CancelJob_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.CancelJob);
                WebServiceManager.RestClient.CancelJobAsync(job.pkUserId, job.pkJobTaskId, job.RejectReasonId);
            }
        }

        public void PostponeJob_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobPostponed);
                WebServiceManager.RestClient.SetJobPostponedAsync(job.pkUserId, job.pkJobTaskId, job.PostponeReasonId, job.PostponeComment, job.TimeSheet);
            }
        }

        public void SetJobOnHold_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobOnHold);
                WebServiceManager.RestClient.SetJobOnHoldAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        public void SetJobResume_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SetJobResume);
                WebServiceManager.RestClient.SetJobResumeAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        internal void TaskArrived_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.TaskArrived);
                WebServiceManager.RestClient.SetPorterArrivedAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        public void RequestAdditionalPorter_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.RequestAdditionalPorter);
                WebServiceManager.RestClient.RequestAdditionalPorterAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        public void DeallocatePorter_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.DeallocatePorter);
                WebServiceManager.RestClient.DeallocatePorterAsync(job.pkUserId, job.pkJobTaskId);
            }
        }

        public void SetTaskSelectedManually_Async(bool IsOnline, PorterJob job)
        {
            if (IsOnline)
            {
                IncreaseActiveService(ServiceName.SelectedManually);
                WebServiceManager.RestClient.SetJobSelectedManuallyAsync(job.pkUserId, job.pkJobTaskId, job.SelectedManually);
            }
        }

        //InternalMessagging
        public void SendInternalMessage_Async(bool IsOnline, long resourceId, string TicketGuidId, string Message, long? TaskId)
        {
            // The messaging and device-update methods send their request without raising any
            // counter, so they never show as synchronising and are not cleared by the timer.
            if (IsOnline)
            {
                WebServiceManager.RestClient.SendInternalMessageAsync(TicketGuidId, resourceId, TaskId, Message);
            }
        }

        public void GetInternalMessagesForPorter_Async(bool IsOnline, long resourceId)
        {
            if (IsOnline)
            {
                WebServiceManager.RestClient.GetInternalMessagesForPorterAsync(resourceId);
            }
        }

        public void CloseInternalMessageAsync_Async(bool IsOnline, string TicketId)
        {
            if (IsOnline)
            {
                WebServiceManager.RestClient.CloseInternalMessageAsync(TicketId);
            }
        }

        public void UpdateResourceFMCToken_Async(bool IsOnline, long resourceId, string FCM_Token)
        {
            if (IsOnline)
            {
                WebServiceManager.RestClient.UpdateResourceFMCTokenAsync(resourceId, FCM_Token);
            }
        }

        public void UpdateResourceDeviceName_Async(bool IsOnline, long resourceId, string DeviceName)
        {
            if (IsOnline)
            {
                WebServiceManager.RestClient.UpdateResourceDeviceNameAsync(resourceId, DeviceName);
            }
        }

        /// <summary>
        /// Clears PartAvailabilityLast before sending, so the poll only sees a value written after
        /// this request starts; the result type T must accept a boxed decimal? or the cast throws.
        /// </summary>
        public async Task<SynchResult<T>> CheckAvailability_Async<T>(bool IsOnline, long pardId, long taskId)
        {
            if (IsOnline)
            {
                // Clearing first also means a stale value from an earlier check cannot be returned
                // as this response.
                PartAvailabilityLast = null;
                WebServiceManager.RestClient.CheckPartAvailabilityAsync(pardId, taskId);
                var Success = await GetResponseAsync(AwaitPartAvailabilityResponseAsync(), 20000);
                // The result is cast through object so a caller asking for decimal? gets the
                // stored value. On timeout Success is false and Result is null.
                return new SynchResult<T>() { Result = (T)(object)PartAvailabilityLast, Success = Success };
            }
            return new SynchResult<T>() { Success = false };
        }

        /// <summary>
        /// Uses string.Empty as "no response yet" and polls until the field holds non-empty text,
        /// up to 20 seconds; T must be string or a type a string can be cast to.
        /// </summary>
        public async Task<SynchResult<T>> SubmitPartsOrderAsync<T>(bool IsOnline, long taskId, long userId, OrderParts[] OrderList)
        {
            if (IsOnline)
            {
                SubmittedPartsResponse = string.Empty;
                WebServiceManager.RestClient.SubmitPartsOrderAsync(taskId, userId, OrderList);
                var Success = await GetResponseAsync(AwaitSubmitPartsResponseAsync(), 20000);
                // On timeout Success is false and Result is whatever the field then holds,
                // normally the empty string set above.
                return new SynchResult<T>() { Result = (T)(object)SubmittedPartsResponse, Success = Success };
            }
            return new SynchResult<T>() { Success = false };
        }

        /// <summary>
        /// Returns true only when TheTask finishes before the delay and itself yields true; a
        /// timeout or a false result both give false.
        /// </summary>
        private async Task<bool> GetResponseAsync(Task<bool> TheTask, int timeout = 5000)
        {
            if (await Task.WhenAny(TheTask, Task.Delay(timeout)) == TheTask)
            {
                if (await TheTask)
                    return TheTask.Result;
            }
            return false;
        }

        /// <summary>
        /// Checks the field every 300 ms and still waits one more delay after seeing a value, so a
        /// value that arrives at 1.0 s is seen by about 1.2 s and returned about 300 ms later.
        /// </summary>
        private async Task<bool> AwaitPartAvailabilityResponseAsync()
        {
            var Waiting = true;
            var WaitingSuccessfull = false;

            while (Waiting)
            {
                if (PartAvailabilityLast != null)
                {
                    WaitingSuccessfull = true;
                }
                if (WaitingSuccessfull)
                {
                    Waiting = false;
                }
                await Task.Delay(300);
            }
            return WaitingSuccessfull;
        }

        private async Task<bool> AwaitSubmitPartsResponseAsync()
        {
            var Waiting = true;
            var WaitingSuccessfull = false;

            while (Waiting)
            {
                if (!string.IsNullOrEmpty(SubmittedPartsResponse))
                {
                    WaitingSuccessfull = true;
                }
                if (WaitingSuccessfull)
                {
                    Waiting = false;
                }
                await Task.Delay(300);
            }
            return WaitingSuccessfull;
        }

        /// <summary>
        /// Works like SubmitPartsOrderAsync: the response field is cleared to string.Empty, the job
        /// bytes are sent with the resource and request ids, and the field is polled until
        /// non-empty or 20 seconds pass.
        /// </summary>
        public async Task<SynchResult<T>> InsertLoggedJobAsync<T>(bool IsOnline, long resourceId, string requestId, byte[] jobData)
        {
            if (IsOnline)
            {
                InsertLoggedJobResponse = string.Empty;
                WebServiceManager.RestClient.InsertLoggedJobAsync(jobData, resourceId, requestId);
                var Success = await GetResponseAsync(AwaitInsertLoggedJobAsync(), 20000);
                return new SynchResult<T>() { Result = (T)(object)InsertLoggedJobResponse, Success = Success };
            }
            return new SynchResult<T>() { Success = false };
        }

        /// <summary>
        /// Same polling loop as the parts-order wait: a 300 ms step, success once
        /// InsertLoggedJobResponse holds non-empty text.
        /// </summary>
        private async Task<bool> AwaitInsertLoggedJobAsync()
        {
            var Waiting = true;
            var WaitingSuccessfull = false;

            while (Waiting)
            {
                if (!string.IsNullOrEmpty(InsertLoggedJobResponse))
                {
                    WaitingSuccessfull = true;
                }
                if (WaitingSuccessfull)
                {
                    Waiting = false;
                }
                await Task.Delay(300);
            }
            return WaitingSuccessfull;
        }
    }
}
