/*
 * Serves as the app's single entry point for local storage and job logic. A lazily created shared
 * instance wraps a DatabaseManager for generic entity reads and writes, and a general-methods
 * service resolved from ServiceContainer for platform work such as connectivity checks, reflection
 * and password encoding. Server data sets come in through DeserializeAndSaveDataSet, which skips
 * rows the user has changed locally, saves only rows that differ and prunes rows the server no
 * longer sends. Local edits go back to the server as compressed XML built by the Prepare…ForUpload
 * methods, and HandleServiceResponse clears the matching pending modification once the server
 * answers Success. GetCurrentTask and its helpers pick the stored job the porter should see next,
 * filtering on the user id held in Session.
 */
namespace PorterTracking.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Amoenus.PclTimer;
    using Newtonsoft.Json;
    using PorterTracking.Core.Models;
    using PorterTracking.Core.Models.Deserialization;
    using System.Text;
    using System.Xml.Serialization;
    using Newtonsoft.Json.Converters;
    using System.Reflection;

    /// <summary>
    /// Keeps the session, the sync helper and the database wrapper in one object, so every caller
    /// that goes through Instance works on the same state.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance.
        /// </summary>
        private static DataManager instance;
        public IGeneralMethods mGeneralMethods;
        /// <summary>
        /// Creates the manager on first access and hands back the same object on every later call,
        /// so the constructor's service lookup and database open happen once.
        /// </summary>
        public static DataManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DataManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// Null until a login sets it; the sync, task and status methods below check for null and
        /// return early or return null instead of using it.
        /// </summary>
        public UserSession Session { get; set; }

        private DatabaseManager mDBManager { get; set; }
        public SynchronisationHelper mSynch { get; set; }
        /// <summary>
        /// The general-methods service must be resolved first, because the database path passed to
        /// DatabaseManager comes from it.
        /// </summary>
        public DataManager()
        {
            mGeneralMethods = (IGeneralMethods)ServiceContainer.Resolve(typeof(IGeneralMethods));
            mSynch = new SynchronisationHelper();
            this.mDBManager = new DatabaseManager(this.mGeneralMethods.GetDatabasePath());
        }
        public void ReportEvent(Exception e)
        {
            // Any exception thrown while reporting is caught and dropped, so a failing report
            // never reaches the caller.
            try
            {

                this.mGeneralMethods.ReportEvent(e);

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Drop, create and reindex run in this order, leaving the schema rebuilt with every table
        /// empty.
        /// </summary>
        public void ResetDBData()
        {
            mDBManager.DropTables();
            mDBManager.CreateTables();
            mDBManager.Reindex();


        }
        /// <summary>
        /// Wraps a Log in a LogContainer row that stores the type as an int, the time twice (text
        /// and ticks) and the log itself as JSON.
        /// </summary>
        public void saveLogging(Log newLog)
        {
            var tmpLog = new LogContainer();
            tmpLog.LogType = (int)newLog.Type;
            var tmpDate = System.DateTime.Now;
            // Formats the time on a 12-hour clock with an AM/PM marker; LogDateTicks keeps the
            // exact value of the same instant.
            tmpLog.LogDate = tmpDate.ToString("MM/dd/yyyy hh:mm tt");
            tmpLog.LogDateTicks = tmpDate.Ticks;
            try
            {
                tmpLog.Container = SerializationHelper.Instance.SerializeObjectJson(newLog);
            }
            catch (Exception e)
            {
                // When JSON serialization fails and the log carries an exception, the exception is
                // dropped and its place is taken by the stack trace of the serialization error,
                // then serialization is retried once. Without an attached exception, Container
                // stays unset and the row is still saved.
                if (newLog.Exception != null)
                {
                    newLog.Message = e.StackTrace;
                    newLog.Exception = null;
                    tmpLog.Container = SerializationHelper.Instance.SerializeObjectJson(newLog);
                }


            }
            // Saved with locking on; an exception thrown by the retry above propagates before this
            // save happens.
            this.mDBManager.SaveItem<LogContainer, Guid>(tmpLog, new ItemSaveConfigs { ShouldLock = true });
        }
        /// <summary>
        /// This method and those below pass straight through to DatabaseManager. TKey must be the
        /// entity's key type, for example long for PorterJob and int for DelayReason.
        /// </summary>
        public IEnumerable<T> GetItems<T, TKey>() where T : IDataEntity<TKey>, new()
        {
            return this.mDBManager.GetItems<T, TKey>();
        }
        public T GetItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {
            return this.mDBManager.GetItem<T, TKey>(id);
        }

        /// <summary>
        /// HardReplace defaults to true here and in SaveItem; DeserializeAndSaveDataSet passes its
        /// configured value through.
        /// </summary>
        public bool SaveItems<T, TKey>(IEnumerable<T> items, bool HardReplace = true) where T : IDataEntity<TKey>, new()
        {
            return this.mDBManager.SaveItems<T, TKey>(items, HardReplace);
        }

        public TKey SaveItem<T, TKey>(T item, ItemSaveConfigs Configs, bool HardReplace = true) where T : IDataEntity<TKey>, new()
        {
            return this.mDBManager.SaveItem<T, TKey>(item, Configs, HardReplace);
        }


        public T GetSingleOrDefault<T, TKey>(Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {

            return this.mDBManager.GetSingleOrDefault<T, TKey>(predicate);
        }
        public T GetFirstOrDefault<T, TKey>(Func<T, bool> predicate) where T : IDataEntity<TKey>, new()
        {

            return this.mDBManager.GetFirstOrDefault<T, TKey>(predicate);
        }

        public T GetFirstOrDefault<T, TKey>() where T : IDataEntity<TKey>, new()
        {

            return this.mDBManager.GetFirstOrDefault<T, TKey>();
        }


        public bool DeleteItems<T, TKey>(IEnumerable<T> items) where T : IDataEntity<TKey>, new()
        {

            return this.mDBManager.DeleteItems<T, TKey>(items);
        }

        /// <summary>
        /// Builds the query against the table named after the PorterMessage type, selecting Message
        /// together with the highest Id, and reads a single string result.
        /// </summary>
        public string GetLatestMessage()
        {
            return this.mDBManager.CreateCommand(string.Format("SELECT Message, MAX(Id) as Id FROM {0}", typeof(PorterMessage).Name)).ExecuteScalar<string>();
        }

        public void DeleteAllItemsFromTable<T, TKey>() where T : IDataEntity<TKey>, new()
        {

            // TKey only satisfies the constraint; DatabaseManager needs just the entity type to
            // empty the table.
            this.mDBManager.DeleteAllItemsFromTable<T>();
        }

        public int DeleteItem<T, TKey>(TKey id) where T : IDataEntity<TKey>, new()
        {

            return mDBManager.DeleteItem<T, TKey>(id);
        }

        public void UpdateModifiedTime<T, TKey>(DateTime TheDate) where T : IDataEntity<TKey>, new()
        {

            mDBManager.UpdateModifiedTime<T, TKey>(TheDate);
        }



        /// <summary>
        /// Deletes stored rows whose Id is missing from tmpList. Example: stored ids {1, 2, 3} and
        /// tmpList ids {2, 3} delete row 1. An empty tmpList does nothing unless ForceRemove is
        /// true, in which case every stored row counts as extra.
        /// </summary>
        public void RemoveOutdatedItems<T, TKey>(IEnumerable<T> tmpList, bool ForceRemove = false) where T : IDataEntity<TKey>, new()
        {
            // Guards against wiping a table just because an empty list was passed in without
            // force.
            if (!ForceRemove && !tmpList.Any())
            {
                return;
            }
            // Id comparison uses Equals, so it holds for both int and long keys.
            var extraItems = this.GetItems<T, TKey>().Where(i => !tmpList.Any(si => si.Id.Equals(i.Id))).ToList();
            if (extraItems.Any())
            {
                this.DeleteItems<T, TKey>(extraItems);
            }
            else if (!tmpList.Any())
            {
                // Reached only when nothing was extra and tmpList is empty, which means the table
                // already had no rows to delete.
                this.DeleteAllItemsFromTable<T, TKey>();
            }


        }

        /// <summary>
        /// Returns true only when every required lookup table has at least one row. PartItem and
        /// PostponeReason are checked only when their feature flag is on. isMissingData marks that
        /// something is missing, which is why the result is negated.
        /// </summary>
        internal bool HasConfigData()
        {
            var isMissingData = false;

            if (this.GetFirstOrDefault<PorterUser, long>() == null)
            {
                isMissingData = true;

            }
            if (this.GetFirstOrDefault<Location, long>() == null)
            {
                isMissingData = true;
            }
            if (this.GetFirstOrDefault<PorterStatus, long>() == null)
            {
                isMissingData = true;
            }
            if (this.GetFirstOrDefault<DelayReason, int>() == null)
            {
                isMissingData = true;
            }
            if (this.GetFirstOrDefault<TaskRejectReason, int>() == null)
            {
                isMissingData = true;
            }
            // AppFlags is tested with HasFlag, so only this one bit decides whether PartItem rows
            // are required.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts) && this.GetFirstOrDefault<PartItem, long>() == null)
            {
                isMissingData = true;
            }
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AddPostpone) && this.GetFirstOrDefault<PostponeReason, int>() == null)
            {
                isMissingData = true;
            }
            return !isMissingData;
        }
        /// <summary>
        /// Starts a porter sync only when online and a session with a non-zero user id exists; each
        /// refusal is logged at Info level.
        /// </summary>
        public void InvokePorterSynch(bool isOnline, bool ForceSynch = false)
        {
            if (!isOnline)
            {
                LoggingHelper.Log(string.Format("InvokePorterSynch failed. Reason: isOnline is " + isOnline), LoggingHelper.Type.Info);

                return;
            }
            if (this.Session == null || this.Session.pkUserId == 0)
            {
                LoggingHelper.Log(string.Format("InvokePorterSynch failed. Reason: Session is invalid "), LoggingHelper.Type.Info);

                return;
            }

            if (ForceSynch)
            {
                //block sync untill the service get the logged status
                Task.Factory.StartNew(async () => {
                    // The wait result is not checked, so the sync goes ahead once active calls end
                    // or after 10 seconds, whichever comes first.
                    await this.GetSynchStatusAsync(10000);

                    // With ForceSynch, the wait, the LastLogin update and the sync run on a
                    // background task, and this method returns before they finish.
                    this.Session.LastLogin = System.DateTime.Now;
                    await this.mSynch.SynchPorterItems_Async(ForceSynch);
                });
                return;

            }
            // Without ForceSynch the sync starts at once and its task is not awaited, so this
            // method returns while it is still running.
            this.Session.LastLogin = System.DateTime.Now;
            this.mSynch.SynchPorterItems_Async(ForceSynch);
        }

        /// <summary>
        /// Returns true only when the sync helper reports no active calls before the timeout ends;
        /// a timeout gives false.
        /// </summary>
        private async Task<bool> GetSynchStatusAsync(int timeout = 5000)
        {
            var activeCallsTask = this.AwaitActiveCallsAsync(DateTime.Now.AddMilliseconds(timeout));
            // Races the polling task against a plain delay of the same length; the comparison is
            // true only when the polling task finished first.
            var mTaskHasFinished = await Task.WhenAny(activeCallsTask, Task.Delay(timeout)) == activeCallsTask;

            if (mTaskHasFinished)
            {
                return await activeCallsTask;
            }
            return false;
        }
        /// <summary>
        /// Polls HasActiveCalls until it returns false (result true) or the wall-clock deadline
        /// passes (result false).
        /// </summary>
        private async Task<bool> AwaitActiveCallsAsync(DateTime Timeout)
        {
            var loop = true;
            var retVal = false;
            while (loop)
            {
                //something went wrong with the timeout
                if (System.DateTime.Now > Timeout)
                {
                    retVal = false;
                    break;
                }
                //check if it has active calls
                if (!this.mSynch.HasActiveCalls())
                {
                    retVal = true;
                    break;
                }

                // Polls every 100 ms, so a 10000 ms timeout gives roughly 100 checks at most.
                await Task.Delay(100);
            }
            return retVal;

        }
        /// <summary>
        /// Merges a server data set into the local table for T. It keeps local edits, writes only
        /// new or changed rows and, when configured, deletes local rows absent from the server set.
        /// Every exception is caught and logged, so a failed merge leaves the caller with no error.
        /// </summary>
        public void DeserializeAndSaveDataSet<T, TKey>(ArrayOfXElement DataSet, DeserializationConfigs Configs = null) where T : IDataEntity<TKey>, new()
        {
            try
            {

                // A null Configs means both outdated-row removal and hard replace are on.
                bool ShouldRemoveOutdatedItems = Configs == null || Configs.ShouldRemoveOutdatedItems;
                bool HardReplace = Configs == null || Configs.HardReplace;


                var objectList = SerializationHelper.Instance.DerializeDataSetObjects<T, TKey>(DataSet);

                // A second, independent copy of the server set; objectList is filtered below, and
                // pruning against the filtered list would delete rows the user has modified
                // locally.
                var SkipDeleteItemList = SerializationHelper.Instance.DerializeDataSetObjects<T, TKey>(DataSet);

                if (!objectList.Any())
                {
                    LoggingHelper.Log(string.Format("No objects deserialized of type {0}", typeof(T).ToString()), LoggingHelper.Type.Info);
                    if (ShouldRemoveOutdatedItems)
                    {
                        // The server sent nothing, so a forced removal clears every local row of
                        // T.
                        this.RemoveOutdatedItems<T, TKey>(objectList, true);
                    }
                    return;
                }

                if (Configs != null && Configs.ShouldSetUserId)
                {
                    foreach (var item in objectList)
                    {
                        // Stamps the session user id on each incoming row through reflection; a
                        // null Session here throws and ends up in the outer catch.
                        SetPropertyValue<T, long>(item, "pkUserId", this.Session.pkUserId);
                    }


                }

                // Loads every stored row once; the modified-row check and the change check below
                // both use this snapshot.
                var AllItems = this.GetItems<T, TKey>().ToList();
                //remove any items matching those which have been modified by the user
                var ClientModifiedItems = AllItems.Where(i => i.GetEntityState() == ClientEntityState.Modified && objectList.Exists(si => si.Id.Equals(i.Id))).ToList();

                if (ClientModifiedItems.Any())
                {
                    // Example: the server sends ids 1, 2 and 3 while local row 2 is in Modified
                    // state, so only 1 and 3 stay in objectList.
                    objectList = objectList.Where(x => !ClientModifiedItems.Exists(i => i.Id.Equals(x.Id))).ToList();
                }

                var CollToBeSaved = objectList;
                //remove any item that have no changes
                if (AllItems.Any())
                {
                    // A row is kept when it has no stored counterpart (new) or when GetChanges
                    // finds differences; identical rows are skipped to avoid pointless writes.
                    CollToBeSaved = objectList.Where(x =>
                    {
                        var currItem = AllItems.SingleOrDefault(i => i.Id.Equals(x.Id));
                        // default(T) compared through EqualityComparer covers the not-found case
                        // whatever T is.
                        if (EqualityComparer<T>.Default.Equals(currItem, default(T)))
                        {
                            return true;
                        }
                        if (x.GetChanges(currItem, true).Any())
                        {
                            return true;
                        }
                        return false;
                    }).ToList();
                }
                //jobtask don't need hte TaskActuaStartTime Because we get the value when it is being set on the server
                //we need to miantain hte current value in this case
                if (CollToBeSaved.Any())
                {

                    try
                    {
                        // Only PorterJob rows get their listed attributes copied from the stored
                        // row, so local values for those fields survive the save.
                        if (typeof(T) == typeof(PorterJob))
                        {
                            foreach (var item in CollToBeSaved)
                            {
                                try
                                {
                                    LoggingHelper.Log(string.Format("Task Received: {0}", item.Id), LoggingHelper.Type.Info);
                                }
                                catch (Exception)
                                {
                                }

                                // get the corresponding list
                                object storedItem = AllItems.SingleOrDefault(x => x.Id.Equals(item.Id));
                                // New jobs have no stored row and keep the server values for every
                                // attribute.
                                if (storedItem != null)
                                {
                                    foreach (var DataConfingItem in DataConfig.IgnoreExtraAtributesList)
                                    {
                                        if (HasProperty(item, DataConfingItem))
                                        {
                                            // Copies each attribute listed in
                                            // DataConfig.IgnoreExtraAtributesList from the stored
                                            // job onto the incoming one, when the incoming type
                                            // has that property.
                                            SetPropertyValue(item, DataConfingItem, GetPropValue(storedItem, DataConfingItem));
                                        }
                                    }




                                }

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggingHelper.Log(e, LoggingHelper.Type.Exception);
                    }

                    // Runs even when the attribute copy above threw, because that exception is
                    // caught and logged first.
                    this.SaveItems<T, TKey>(CollToBeSaved, HardReplace);
                }



                LoggingHelper.Log(string.Format(string.Format("Received {0} objects and saved {1} new objects of type {2}", objectList.Count, CollToBeSaved.Count, typeof(T).ToString())), LoggingHelper.Type.Info);
                if (ShouldRemoveOutdatedItems)
                {
                    // Prunes against the full server set, so rows skipped as unchanged or
                    // client-modified are not deleted.
                    this.RemoveOutdatedItems<T, TKey>(SkipDeleteItemList);
                }
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);

            }
        }


        /// <summary>
        /// Returns null for a null payload or an empty decompressed string; otherwise decompresses
        /// to JSON and deserializes a ServiceResponse.
        /// </summary>
        public ServiceResponse ServiceResponse_FromJson(byte[] CompressedString)
        {
            if (CompressedString == null)
            {
                return null;
            }
            string responseJson = SerializationHelper.Instance.DecompressByteArray_ToString(CompressedString);
            if (string.IsNullOrEmpty(responseJson))
            {
                return null;
            }
            return SerializationHelper.Instance.DeserializeObjectJson<ServiceResponse>(responseJson);
        }

        /// <summary>
        /// On Success, Value is read as the id of the affected entity and passed to a handler
        /// chosen by T: PorterStatus and Location mark the session synchronized, PorterJob clears
        /// the job's pending modification. Other types, unparsable values and other response types
        /// change no data.
        /// </summary>
        internal void HandleServiceResponse<T, TKey>(ServiceResponse respone, PorterJob.ModificationType ModType) where T : IDataEntity<TKey>, new()
        {
            var ResponseType = respone.Response;
            //id
            var ResponseValue = respone.Value;

            var info = string.Format("Response received for {0} and ModificationType {1}", typeof(T).ToString(), ModType);
            var info1 = string.Format("Response type {0} and Response value {1}", ResponseType, ResponseValue);
            LoggingHelper.Log(string.Format("{0} \r\n{1}", info, info1), LoggingHelper.Type.Info);


            if (ResponseType == ServiceResponse.ResponseType.Success)
            {
                var id = 0;
                // Value must parse as a 32-bit int; a non-numeric value skips every handler.
                if (Int32.TryParse(ResponseValue, out id))
                {
                    // Boxes the parsed id as the exact key type, because the handlers unbox with
                    // (long)(object)id, which needs a boxed long. Example: "42" with TKey long
                    // becomes 42L.
                    var typedId = typeof(TKey) == typeof(long) ? (TKey)(object)Convert.ToInt64(id) : (TKey)(object)id;
                    if (typeof(T) == typeof(PorterStatus) || typeof(T) == typeof(Location))
                    {
                        this.handleSessionUpdateSuccess<T, TKey>(typedId, ModType);
                    }
                    else if (typeof(T) == typeof(PorterJob))
                    {
                        this.handlePorterJobUpdateSuccess<T, TKey>(typedId, ModType);
                    }
                }
            }
            else if (ResponseType == ServiceResponse.ResponseType.Failed)
            {
                // On Failed, Value is logged at Info level.
                LoggingHelper.Log(ResponseValue, LoggingHelper.Type.Info);
            }
        }

        /// <summary>
        /// Marks the three modification types whose id refers to a parent job whose stacked
        /// children must be updated, rather than to a single job.
        /// </summary>
        public bool IsStackedJobModification(PorterJob.ModificationType ModType)
        {
            if (ModType == PorterJob.ModificationType.RejectStackedJobAllocation ||
                ModType == PorterJob.ModificationType.AcceptStackedJob ||
                ModType == PorterJob.ModificationType.CancelStackedJob)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// For stacked modifications, id is the parent job id and every child is updated; otherwise
        /// the single job is loaded, its modification cleared, its flags set and the job saved.
        /// </summary>
        private void handlePorterJobUpdateSuccess<T, TKey>(TKey id, PorterJob.ModificationType ModType)
        {

            if (this.IsStackedJobModification(ModType))
            {
                // The (long)(object) unbox needs TKey to be long.
                var StackedItems = this.GetStackedJobsItemsFromParentJobId((long)(object)id);
                foreach (var si in StackedItems)
                {
                    // Rejecting or cancelling a stacked allocation deletes each child job from
                    // local storage.
                    if (ModType == PorterJob.ModificationType.RejectStackedJobAllocation)
                    {
                        this.DeleteItem<PorterJob, long>(si.Id);
                    }
                    if (ModType == PorterJob.ModificationType.CancelStackedJob)
                    {
                        this.DeleteItem<PorterJob, long>(si.Id);
                    }
                    if (ModType == PorterJob.ModificationType.AcceptStackedJob)
                    {
                        // Accepting marks each child accepted and clears that modification; a
                        // child becomes Synchronized only once no other modifications remain.
                        si.acceptedTask = true;
                        si.RemoveModificationType(ModType);
                        if (!si.HasModifications())
                        {
                            si.SetEntityState(ClientEntityState.Synchronized);
                        }
                        this.SaveItem<PorterJob, long>(si, new ItemSaveConfigs { ShouldLock = true });
                    }
                }

                return;
            }
            // A job deleted locally before the response arrived is logged and skipped.
            var item = this.GetItem<PorterJob, long>((long)(object)id);
            if (item == null)
            {
                LoggingHelper.Log(string.Format("Inside handlePorterJobUpdateSuccess , no PorterJob found with id {0}", id), LoggingHelper.Type.Info);
                return;
            }
            item.RemoveModificationType(ModType);


            // Finishing with or without sign-off both count as done, so a success for the plain
            // type also clears the sign-off variant. The security finish pair works the same way.
            if (ModType == PorterJob.ModificationType.TaskFinished)
            {
                item.RemoveModificationType(PorterJob.ModificationType.TaskFinishedWithSignOff);
            }
            if (ModType == PorterJob.ModificationType.TaskSecurityFinished)
            {
                item.RemoveModificationType(PorterJob.ModificationType.TaskSecurityFinishedWithSignOff);
            }
            // Deallocation and postponement both mark the job Rejected, which removes it from the
            // task queries below.
            if (ModType == PorterJob.ModificationType.DeallocatePorter)
            {
                item.Rejected = true;
            }
            if (ModType == PorterJob.ModificationType.Postpone)
            {
                item.Rejected = true;
            }
            if (ModType == PorterJob.ModificationType.SetJobOnHold)
            {
                item.OnHold = true;
            }
            if (ModType == PorterJob.ModificationType.SetJobResume)
            {
                item.OnHold = false;
            }
            if (ModType == PorterJob.ModificationType.SelectedManually)
            {
                item.SelectedManually = true;
            }



            // The job returns to Synchronized only when every pending modification is cleared;
            // otherwise it stays queued for a later sync.
            if (!item.HasModifications())
            {
                item.SetEntityState(ClientEntityState.Synchronized);
            }

            this.SaveItem<PorterJob, long>(item, new ItemSaveConfigs { ShouldLock = true });

        }
        /// <summary>
        /// Marks the session synchronized and saves it. When a status update succeeds with id -1, a
        /// Meal Break status is first moved back to an earlier one.
        /// </summary>
        private void handleSessionUpdateSuccess<T, TKey>(TKey id, PorterJob.ModificationType ModType)
        {

            if (this.Session == null)
            {
                return;
            }


            // modify to change status back to the status before was changed by agent
            if (typeof(T) == typeof(PorterStatus) && (long)(object)id == -1)
            {

                // Any failure here, such as no stored status matching the current status id, is
                // logged, and the session is still saved below.
                try
                {
                    var result = new List<PorterStatus>();
                    result.AddRange(this.GetItems<PorterStatus, long>());

                    var CurrentStatusId = 0L;

                    // UserStatus is stored under the user id, so this reads the session user's
                    // row.
                    var currentStatus = GetUserStatus();
                    if (currentStatus != null)
                    {
                        CurrentStatusId = currentStatus.StatusId;
                    }


                    // Looks up the status definition matching the user's current status id; the
                    // descriptions are compared in lower case.
                    var CurrentStatus = result.SingleOrDefault(x => x.pkStatusId == CurrentStatusId);


                    //meal breka is being changed from the agent to the porter, we need to go back to the previous 
                    var AvailableStatus = result.SingleOrDefault(x => x.description.ToLower().Equals("available"));
                    if (CurrentStatus.description.ToLower().Equals("meal break"))
                    {
                        // When PreviousStatusId is -1 the user goes to the Available status;
                        // otherwise the previous status is restored. Example: previous 4 restores
                        // status 4.
                        if (currentStatus.PreviousStatusId == -1 && currentStatus.PreviousStatusId != CurrentStatus.pkStatusId)
                        {
                            currentStatus.StatusId = AvailableStatus.pkStatusId;
                        }
                        else
                        {
                            currentStatus.StatusId = currentStatus.PreviousStatusId;
                        }
                        // Saved only in the Meal Break case; other statuses are left unchanged.
                        SaveUserStatus(currentStatus);
                    }

                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }

            }





            // Runs for every success of PorterStatus or Location, whatever the id was.
            Session.SetEntityState(ClientEntityState.Synchronized);
            this.SaveItem<UserSession, long>(Session, new ItemSaveConfigs { ShouldLock = true });

        }

        /// <summary>
        /// Passes a null context to the platform check.
        /// </summary>
        public bool HasConnectivity()
        {
            return this.HasConnectivity(null);
        }
        public bool HasConnectivity(object Android_context_obj)
        {

            return mGeneralMethods.HasConnectivity(Android_context_obj);
        }
        public void CopyProperties(object src, object dest)
        {
            mGeneralMethods.CopyProperties(src, dest);
        }

        public string EncodePassword(string pass, string salt)
        {
            return mGeneralMethods.EncodePassword(pass, salt);
        }

        public T SetPropertiesValues<T>(Dictionary<string, string> Properties) where T : new()
        {
            return this.mGeneralMethods.SetPropertiesValues<T>(Properties);
        }
        public T SetPropertyValue<T, TKey>(T tmpItem, string PropertyName, TKey Value)
        {
            return this.mGeneralMethods.SetPropertyValue(tmpItem, PropertyName, Value);
        }
        /// <summary>
        /// Finds a property by name ignoring case, including non-public ones returned by
        /// GetRuntimeProperties. Returns null both when the property is missing and when its value
        /// is null.
        /// </summary>
        public static object GetPropValue(object source, string propertyName)
        {
            var propertyInformation = source.GetType().GetRuntimeProperties().FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase));
            if (propertyInformation != null)
            {
                return propertyInformation.GetValue(source);
            }
            return null;
        }


        public bool HasProperty(object obj, string propertyName)
        {

            return this.mGeneralMethods.HasProperty(obj, propertyName);


        }
        public void AddDummyData()
        {
        }

        /// <summary>
        /// Creates a stacked test job for the session user under a parent job; Session must be set.
        /// </summary>
        public void AddDummyDataStackedJob(long ParrentJobTaskId, long pkJobTaskId)
        {
            PorterJob dummyJob = new PorterJob();
            dummyJob.pkJobTaskId = pkJobTaskId;
            dummyJob.fkParentJobId = ParrentJobTaskId;
            dummyJob.fkPickUpFromId = 1;
            dummyJob.PickupFromLocation = "Car Park Gate 1";
            dummyJob.fkDeliverToId = 2;
            dummyJob.DeliverToLocation = "Car Park Gate 2";
            dummyJob.fkDeliverToZoneId = 5;
            dummyJob.fkPickUpFromZoneId = 5;
            dummyJob.fkJobTypeId = 3;
            dummyJob.JobType = "Pink Slip";
            dummyJob.SetTaskStatus(JobStatus.Not_Started);
            dummyJob.taskStartTime = System.DateTime.Now.AddHours(5);
            dummyJob.taskDescription = "Dummy Task 1";
            dummyJob.fkParentJobId = 161;
            dummyJob.Priority = "Very High";
            dummyJob.JobEquipment = "The JobEquipment JobEquipment JobEquipment JobEquipment JobEquipment JobEquipment JobEquipment";

            dummyJob.pkUserId = Session.pkUserId;
            dummyJob.allowsCancellation = true;
            dummyJob.IsStackedJob = true;

            // Deletes any row with the same id first, so the save that follows replaces it.
            this.DeleteItem<PorterJob, long>(pkJobTaskId);
            this.SaveItem<PorterJob, long>(dummyJob, new ItemSaveConfigs { ShouldLock = true });
        }

        /// <summary>
        /// Builds completion details from the job, serializes them to XML, UTF-8 encodes and
        /// compresses them. Any failure is logged and an empty array is returned, so callers must
        /// check the length.
        /// </summary>
        internal byte[] PrepareJobForUpload(PorterJob currentJob)
        {
            var result = new byte[0];
            try
            {
                var FinishedTask = new CompletedTaskDetails();
                FinishedTask.pkTaskId = currentJob.pkJobTaskId;
                // SpecifyKind keeps the clock value and only changes the DateTime's Kind to
                // Unspecified before serialization.
                FinishedTask.CompletionTime = DateTime.SpecifyKind(currentJob.taskCompletionTime, DateTimeKind.Unspecified);
                FinishedTask.UserId = currentJob.pkUserId;
                FinishedTask.TaskActualStartTime = DateTime.SpecifyKind(currentJob.TaskActualStartTime, DateTimeKind.Unspecified);
                // Missing completion comments are sent as an empty string, while missing handover
                // comments are sent as null.
                FinishedTask.JobCompletionComments = !string.IsNullOrEmpty(currentJob.JobCompletionComments) ? currentJob.JobCompletionComments : string.Empty;
                FinishedTask.RequiresHandoverOption = currentJob.requiresHandoverOption;
                if (currentJob.requiresHandoverOption)
                {
                    FinishedTask.HandoverComments = !string.IsNullOrEmpty(currentJob.HandoverComments) ? currentJob.HandoverComments : null;
                    FinishedTask.HandoverCompleted = currentJob.HandoverCompleted;
                }
                if (currentJob.RequirePorterJobTimeSpent)
                {
                    FinishedTask.TimeSpent = currentJob.TimeSheet;
                }
                // The responsible person and signature are sent only when the pending
                // modifications include the sign-off finish.
                if (currentJob.GetModifications().Contains(PorterJob.ModificationType.TaskFinishedWithSignOff))
                {
                    FinishedTask.ResponsiblePerson = currentJob.ResponsiblePerson;
                    FinishedTask.Signature = currentJob.SignatureImage;

                }

                var TaskFinishedxml = SerializationHelper.Instance.SerializeXML(FinishedTask).ToString();

                result = SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(TaskFinishedxml));
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return result;
        }

        /// <summary>
        /// Same flow as PrepareJobForUpload, but it starts from the checklist XML stored on the job
        /// and overlays the completion fields; the signature depends on the security sign-off
        /// modification.
        /// </summary>
        internal byte[] PrepareSecurityJobForUpload(PorterJob currentJob)
        {
            var result = new byte[0];
            try
            {
                // A missing or malformed checklist XML fails here and returns the empty array.
                var FinishedTask = SerializationHelper.Instance.DeserializeXML<ChecklistLocations>(currentJob.CheckListLocationsConforms);
                FinishedTask.pkTaskId = currentJob.pkJobTaskId;
                FinishedTask.CompletionTime = DateTime.SpecifyKind(currentJob.taskCompletionTime, DateTimeKind.Unspecified);
                FinishedTask.UserId = currentJob.pkUserId;
                FinishedTask.TaskActualStartTime = DateTime.SpecifyKind(currentJob.TaskActualStartTime, DateTimeKind.Unspecified);
                FinishedTask.JobCompletionComments = !string.IsNullOrEmpty(currentJob.JobCompletionComments) ? currentJob.JobCompletionComments : string.Empty;
                FinishedTask.RequiresHandoverOption = currentJob.requiresHandoverOption;
                if (currentJob.requiresHandoverOption)
                {
                    FinishedTask.HandoverComments = !string.IsNullOrEmpty(currentJob.HandoverComments) ? currentJob.HandoverComments : null;
                    FinishedTask.HandoverCompleted = currentJob.HandoverCompleted;
                }
                if (currentJob.RequirePorterJobTimeSpent)
                {
                    FinishedTask.TimeSpent = currentJob.TimeSheet;
                }
                if (currentJob.GetModifications().Contains(PorterJob.ModificationType.TaskSecurityFinishedWithSignOff))
                {
                    FinishedTask.ResponsiblePerson = currentJob.ResponsiblePerson;
                    FinishedTask.Signature = currentJob.SignatureImage;

                }

                var TaskFinishedxml = SerializationHelper.Instance.SerializeXML(FinishedTask).ToString();

                result = SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(TaskFinishedxml));
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return result;
        }
        /// <summary>
        /// Uploads only the sign-off time, user and time sheet, compressed the same way as the
        /// other payloads.
        /// </summary>
        internal byte[] PrepareJobTimeSpentForUpload(PorterJob currentJob)
        {
            var result = new byte[0];
            try
            {
                var TaskTimeSpent = new SignedOffTaskDetails();

                TaskTimeSpent.pkTaskId = currentJob.pkJobTaskId;
                // SignOffTime is stored as ticks and turned back into a DateTime here.
                TaskTimeSpent.SignOffTime = DateTime.SpecifyKind(new DateTime(currentJob.SignOffTime), DateTimeKind.Unspecified);
                TaskTimeSpent.UserId = currentJob.pkUserId;
                TaskTimeSpent.TimeSpent = currentJob.TimeSheet;
                var TaskFinishedxml = SerializationHelper.Instance.SerializeXML(TaskTimeSpent).ToString();

                result = SerializationHelper.Instance.CompressString_ToByteArray(Encoding.UTF8.GetBytes(TaskFinishedxml));
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            return result;
        }
        /// <summary>
        /// Returns the emergency job with the earliest start for the session user, skipping
        /// rejected, dropped and completed jobs. Unlike GetCurrentTask it ignores accepted, on-hold
        /// and stacked state; null when none exists or Session is null.
        /// </summary>
        public PorterJob GetEmergencyTask()
        {
            PorterJob nextTask = null;

            try
            {
                if (Session == null)
                {
                    return null;
                }
                var UserId = this.Session.pkUserId;

                var PendingTasks = this.GetItems<PorterJob, long>().
                    Where(x => x.pkUserId == UserId).
                    Where(x => !x.Rejected && !x.droppedTask && x.GetJobStatus() != JobStatus.Completed);



                var TasksExistEmergency = PendingTasks.Any(x => x.isEmergency);

                if (TasksExistEmergency)
                {
                    // Emergency jobs are ordered by taskStartTime, so the earliest start wins.
                    nextTask = PendingTasks.Where(x => x.isEmergency).OrderBy(x => x.taskStartTime).FirstOrDefault();


                }


            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            return nextTask;
        }
        /// <summary>
        /// Returns every stored job whose parent is the given id; on failure the list comes back
        /// empty instead of throwing.
        /// </summary>
        public List<PorterJob> GetStackedJobsItemsFromParentJobId(long fkParentJobId)
        {
            List<PorterJob> result = new List<PorterJob>();

            try
            {
                var TmpResult = this.GetItems<PorterJob, long>().Where(x => x.fkParentJobId == fkParentJobId);
                result.AddRange(TmpResult);
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            return result;
        }
        /// <summary>
        /// Lists open jobs other than curJob that are not on hold, stacked or rejected. No user
        /// filter is applied, unlike GetCurrentTask.
        /// </summary>
        public IEnumerable<PorterJob> GetScheduledTasks(PorterJob curJob)
        {
            if (curJob != null)
            {
                return this.GetItems<PorterJob, long>().
                Where(x => x.pkJobTaskId != curJob.pkJobTaskId && !x.OnHold && !x.IsStackedJob && !x.Rejected && x.GetJobStatus() != JobStatus.Completed);
            }
            else
            {
                return this.GetItems<PorterJob, long>().
          Where(x => !x.Rejected && !x.OnHold && !x.IsStackedJob && x.GetJobStatus() != JobStatus.Completed);
            }
        }
        /// <summary>
        /// Picks the job shown to the porter, in this order: accepted emergency jobs, then
        /// in-progress jobs, then accepted jobs, then a manual or earliest-start choice, and
        /// finally any emergency job. Each step takes the earliest taskStartTime, and errors are
        /// logged with null returned.
        /// </summary>
        public PorterJob GetCurrentTask()
        {
            PorterJob nextTask = null;

            try
            {
                if (Session == null)
                {
                    return null;
                }
                var UserId = this.Session.pkUserId;

                var pendingTasks = this.GetItems<PorterJob, long>().
                    Where(x => x.pkUserId == UserId).
                    Where(x => !x.Rejected && !x.droppedTask && !x.IsStackedJob && x.GetJobStatus() != JobStatus.Completed).ToList();

                // Stacked children are kept out of pendingTasks above and added back below, one
                // per parent at most.
                var StackedPendingTasks = this.GetItems<PorterJob, long>().
                  Where(x => x.pkUserId == UserId).
                  Where(x => x.IsStackedJob && !x.Rejected && !x.droppedTask);

                // Each parent contributes at most one stacked child. The child the porter selected
                // wins unless it is Completed or Cancelled. Otherwise the first child is used,
                // unless every child is Completed or Cancelled.
                var GroupedStackedJobs = StackedPendingTasks.GroupBy(pj => pj.fkParentJobId);
                foreach (var item in GroupedStackedJobs)
                {
                    var StackedJobSelected = item.FirstOrDefault(x => x.StackedJobSelected && x.GetJobStatus() != JobStatus.Completed && x.GetJobStatus() != JobStatus.Cancelled);
                    var Allcomplete = item.All(x => x.GetJobStatus() == JobStatus.Completed || x.GetJobStatus() == JobStatus.Cancelled);
                    if (StackedJobSelected != null)
                        pendingTasks.Add(StackedJobSelected);
                    else if (!Allcomplete)
                        pendingTasks.Add(item.First());
                }



                // On-hold jobs are excluded, and scheduled jobs count only once the porter has
                // selected them manually.
                var JobsAvailable = pendingTasks.Where(x => !x.OnHold && (!x.IsScheduled || x.SelectedManually));




                var TasksExist = JobsAvailable.Any(x => x.GetJobStatus() == JobStatus.In_Progress);
                var PreviousAcceptedTasksExist = JobsAvailable.Any(x => x.GetJobStatus() == JobStatus.Accepted_Not_Started || x.acceptedTask);

                // Checks pendingTasks rather than JobsAvailable, so an accepted emergency job wins
                // even when it is scheduled and not manually selected.
                var TasksExistEmergency = pendingTasks.Any(x => !x.OnHold && x.isEmergency && x.acceptedTask);

                if (TasksExistEmergency)
                {
                    nextTask = pendingTasks.Where(x => !x.OnHold && x.isEmergency && x.acceptedTask).OrderBy(x => x.taskStartTime).FirstOrDefault();
                }
                else if (TasksExist)
                {
                    nextTask = JobsAvailable.Where(x => x.GetJobStatus() == JobStatus.In_Progress).OrderBy(x => x.taskStartTime).FirstOrDefault();
                }
                else if (PreviousAcceptedTasksExist)
                {
                    // Example: accepted jobs starting at 10:00 and 09:30 give the 09:30 job.
                    nextTask = JobsAvailable.OrderBy(x => x.taskStartTime).Where(x => x.GetJobStatus() == JobStatus.Accepted_Not_Started || x.acceptedTask).OrderBy(x => x.taskStartTime).FirstOrDefault();

                }
                else if (nextTask == null)
                {
                    var UseManualSelection = AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AllowManualTaskSelectionOnAllocation);
                    // When any job is on hold, only a manually selected job can be chosen; with
                    // none selected the result stays null until the emergency fallback.
                    if (pendingTasks.Any(x => x.OnHold))
                    {
                        nextTask = JobsAvailable.OrderBy(x => x.taskStartTime).Where(x => x.SelectedManually).OrderBy(x => x.taskStartTime).FirstOrDefault();
                    }
                    else if (UseManualSelection)
                    {
                        nextTask = JobsAvailable.OrderBy(x => x.taskStartTime).Where(x => x.SelectedManually).OrderBy(x => x.taskStartTime).FirstOrDefault();
                        if (nextTask == null)
                        {
                            // Without a manual pick, the earliest-starting available job is used.
                            nextTask = JobsAvailable.OrderBy(x => x.taskStartTime).OrderBy(x => x.taskStartTime).FirstOrDefault();
                        }
                    }
                    else
                    {
                        nextTask = JobsAvailable.OrderBy(x => x.taskStartTime).OrderBy(x => x.taskStartTime).FirstOrDefault();
                    }




                }

                // The fallback may return an emergency job that was never accepted or is on hold,
                // because GetEmergencyTask ignores both.
                if (nextTask == null)
                {
                    var nextEmergencyJob = this.GetEmergencyTask();
                    if (nextEmergencyJob != null)
                    {
                        nextTask = nextEmergencyJob;
                    }
                }



            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            return nextTask;
        }

        /// <summary>
        /// Reads the preferences row with Id 1; when none exists a new object with empty tones is
        /// returned but not saved.
        /// </summary>
        public UserPreferences GetCurrentUserPreference()
        {
            var tmpPreference = this.GetFirstOrDefault<UserPreferences, long>(x => x.Id == 1);
            if (tmpPreference == null)
            {
                tmpPreference = new UserPreferences() { AlertTone = "", NotificationTone = "" };
            }

            return tmpPreference;

        }

        /// <summary>
        /// Once the current time passes ResponseTime2, returns the whole minutes left until
        /// ResponseEndTime as text, negative when overdue. Missing times, in-progress jobs and
        /// times before ResponseTime2 give an empty string.
        /// </summary>
        public string GetIsActiveTaskOverdue(PorterJob CurrentJob)
        {
            if (CurrentJob == null || !CurrentJob.ResponseTime2.HasValue || !CurrentJob.ResponseEndTime.HasValue)
            {
                return string.Empty;
            }
            if (CurrentJob.GetJobStatus() == JobStatus.In_Progress)
            {
                return string.Empty;
            }
            var StartTime = CurrentJob.ResponseTime2.Value;
            var EndTime = CurrentJob.ResponseEndTime.Value;

            var ResponseEnd = EndTime - System.DateTime.Now;

            // Convert.ToInt32 rounds to the nearest whole number, so 7.6 minutes left gives "8"
            // and 3.2 minutes past the end gives "-3".
            var minutesLeft = System.Convert.ToInt32(ResponseEnd.TotalMinutes);
            if (System.DateTime.Now > StartTime)
            {
                return minutesLeft.ToString();
            }

            return string.Empty;

        }


        /// <summary>
        /// Same calculation as GetIsActiveTaskOverdue, but the countdown appears once ResponseTime1
        /// has passed.
        /// </summary>
        public string ActiveCloseToEndValue(PorterJob CurrentJob)
        {
            if (CurrentJob == null || !CurrentJob.ResponseTime1.HasValue || !CurrentJob.ResponseEndTime.HasValue)
            {
                return string.Empty;
            }
            if (CurrentJob.GetJobStatus() == JobStatus.In_Progress)
            {
                return string.Empty;
            }
            var StartTime = CurrentJob.ResponseTime1.Value;
            var EndTime = CurrentJob.ResponseEndTime.Value;

            var ResponseEnd = EndTime - System.DateTime.Now;

            var minutesLeft = System.Convert.ToInt32(ResponseEnd.TotalMinutes);
            if (System.DateTime.Now > StartTime)
            {
                return minutesLeft.ToString();
            }

            return string.Empty;

        }

        /// <summary>
        /// An explicit UserId takes precedence over the session user; null is returned when neither
        /// is available, when no row exists or when the read fails.
        /// </summary>
        public UserStatus GetUserStatus(long? UserId = null)
        {
            try
            {

                if (UserId == null && this.Session == null)
                {
                    return null;
                }
                var toRet = this.GetItem<UserStatus, long>(UserId != null ? UserId.Value : this.Session.pkUserId);
                if (toRet != null)
                {
                    return toRet;
                }

            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }


            return null;
        }
        /// <summary>
        /// Saves with locking on; failures are logged and not rethrown, so the caller cannot tell
        /// whether the save worked.
        /// </summary>
        public void SaveUserStatus(UserStatus Status)
        {
            try
            {
                this.SaveItem<UserStatus, long>(Status, new ItemSaveConfigs { ShouldLock = true });
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }


        }
    }
}
