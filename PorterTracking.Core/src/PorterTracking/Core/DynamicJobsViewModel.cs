/*
 * Loads the porter status list and the locations the signed-in user may see, and caches both in
 * fields. The constructor fills the fields on a background task, and the properties fill them on
 * first read if they are still null. Status and location changes are stored in the user status or
 * the session, saved with a lock, and then sent through DM.mSynch with the caller's online flag.
 * AwaitForStatusResponse waits for the session to report Synchronized, or for a timeout, and then
 * compares the stored status id. Manual job selection keeps at most one job flagged, and the
 * remaining job queries are passed straight to DM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PorterTracking.Core
{
    public class DynamicJobsViewModel : BaseViewModel
    {
        /// <summary>
        /// Null means not loaded yet; either the constructor's task or the first read of the
        /// matching property assigns it.
        /// </summary>
        List<PorterStatus> porterStatus;
        List<Location> locations;

        public List<PorterStatus> PorterStatuses
        {
            get
            {
                // If the constructor's background load has not finished, this read loads the list
                // synchronously, and whichever assignment runs last is kept.
                if (porterStatus == null)
                {
                    porterStatus = GetPorterStatuses();
                }


                return porterStatus;
            }
            
        }

        public List<Location> Locations
        {
            get
            {
                if (locations == null)
                {
                    locations = GetLocations();
                }


                return locations;
            }
            
        }
        

        public DynamicJobsViewModel()
        {
            // StartNew with an async lambda is not awaited, so the constructor returns before
            // either list is loaded. Statuses load before locations, and any exception is logged
            // inside the lambda.
            Task.Factory.StartNew(async () =>
            {

                try
                {
                    porterStatus = await GetPorterStatusesAsync();

                    locations = await GetLocationsAsync();

                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
            });
          
        }

        /// <summary>
        /// A location with fkHospitalGroupId 0 is visible to everyone, and any other location only
        /// to users in the same group. For example, a user in group 3 sees groups 0 and 3 but not
        /// 5. An unknown user sees only group 0, and a failure returns the list as built so far.
        /// </summary>
        public List<Location> GetLocations()
        {
            IsBusy = true;
            List<Location> visibleLocations = new List<Location>();

            try
            {
                var allLocations = DM.GetItems<Location, Int64>();

                var UserId = DM.Session.pkUserId;

                var CurrentUser = DM.GetItem<PorterUser, Int64>(UserId);

                if (CurrentUser != null)
                {
                    visibleLocations.AddRange(allLocations.Where(x => x.fkHospitalGroupId == 0 || x.fkHospitalGroupId == CurrentUser.fkHospitalGroupId));
                }
                else
                {
                    visibleLocations.AddRange(allLocations.Where(x => x.fkHospitalGroupId == 0));
                }


            }
            catch (Exception ex)
            {
				LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }

            return visibleLocations;
        }

        /// <summary>
        /// Has no await, so it runs GetLocations synchronously on the calling thread and returns an
        /// already completed task.
        /// </summary>
        private async Task<List<Location>> GetLocationsAsync()
        {
            IsBusy = true;
            List<Location> results = new List<Location>();
            try
            {
                results.AddRange(GetLocations());
            }
            catch (Exception ex)
            {
				LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }

            return results;

        }

        /// <summary>
        /// Returns every stored status unfiltered, or an empty list if reading fails.
        /// </summary>
        List<PorterStatus> GetPorterStatuses()
        {
            IsBusy = true;
            List<PorterStatus> statuses = new List<PorterStatus>();

            try
            {
                statuses.AddRange(DM.GetItems<PorterStatus, Int64>());
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }

            return statuses;
        }

        private async Task<List<PorterStatus>> GetPorterStatusesAsync()
        {
            IsBusy = true;
            List<PorterStatus> statuses = new List<PorterStatus>();
            try
            {
                statuses.AddRange(GetPorterStatuses());

                
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }
         
            return statuses;
        }

        /// <summary>
        /// Reading Locations here may trigger the lazy load. The session's CurrentLocation is
        /// matched against pkSiteZoneId, and SingleOrDefault throws if two locations share that id.
        /// </summary>
        public Location GetDefaultLocation()
        {
            if (Locations == null || !Locations.Any() || DM.Session == null)
            {
                return null;
            }

            Int64 pkSiteZoneId = DM.Session.CurrentLocation;
            
            return Locations.SingleOrDefault(x => x.pkSiteZoneId == pkSiteZoneId);
        }

        /// <summary>
        /// Resolution order is the stored status id if it is in the list, then the status described
        /// as Resources.Strings.Available (ignoring case), then the first status. For example, a
        /// stored id of 7 that is missing from the list falls through to Available. With no stored
        /// status the id is 0. Exceptions are logged, and the result so far is returned, possibly
        /// null.
        /// </summary>
        public PorterStatus GetPorterCurrentStatus()
        {
            PorterStatus result = null;
            try
            {
                if (DM.Session == null || PorterStatuses == null || !PorterStatuses.Any())
                {
                    return null;
                }

                Int64 PorterStatusId = 0;
                UserStatus usrStatus = DM.GetUserStatus();
                if (usrStatus != null)
                {
                    PorterStatusId = usrStatus.StatusId;
                }


                // An id of -1 skips the direct lookup and goes straight to the default.
                if (PorterStatusId != -1)
                {
                    result = PorterStatuses.SingleOrDefault(x => x.pkStatusId == PorterStatusId);
                    if (result != null)
                    {
                        return result;
                    }
                    //else status not found, it will go to bottom code and set default status
                }

                result = PorterStatuses.SingleOrDefault(x => x.description.ToLower().Equals(Resources.Strings.Available.ToLower()));
                if (result == null)
                {
                    result = PorterStatuses.First();
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);

            }

            return result;
        }

        /// <summary>
        /// Only sends the status; unlike SetPorterCurrentStatus it saves no local user status. It
        /// queries DM directly rather than using the cached list.
        /// </summary>
        public void SetDefaultPorterStatus(bool IsOnline)
        {
            var session  = DM.Session;
            if (DM.Session == null)
            {
                return;
            }

            // Nothing is sent when no status is described as "available".
            var defaultStatus = DM.GetSingleOrDefault<PorterStatus, Int64>(x => x.description.ToLower() == "available");
            if (defaultStatus == null)
            {
                return;
            }
            DM.mSynch.SetPorterStatus_Async(IsOnline, session.pkUserId, defaultStatus.pkStatusId, DateTime.Now);
        }

       

        /// <summary>
        /// The value parameter is dereferenced without a check. The order is: save the user status,
        /// mark the session Modified and save it with a lock, then send the new status.
        /// </summary>
        public void SetPorterCurrentStatus(PorterStatus value, bool IsOnline)
        {

            if (DM.Session == null)
            {
                return;
            }

            Int64 NewStatusId = value.pkStatusId;
            var UserId = DM.Session.pkUserId;


            Int64 previousStatusId = 0;
            UserStatus usrStatus = DM.GetUserStatus();
            if (usrStatus != null)
            {
                previousStatusId = usrStatus.StatusId;
            }
            else
            {
                // With no stored user status a new record is made for the user, with 0 as the old id.
                usrStatus = new UserStatus(UserId, 0);
            }

            // Keeps the prior id alongside the new one; moving from status 3 to 5 stores StatusId
            // 5 and PreviousStatusId 3.
            usrStatus.StatusId = NewStatusId;
            usrStatus.PreviousStatusId = previousStatusId;
            DM.SaveUserStatus(usrStatus);

            // AwaitForStatusResponse polls this same entity state until it reads Synchronized.
            DM.Session.SetEntityState(ClientEntityState.Modified);
            DM.SaveItem<UserSession, Int64>(DM.Session, new ItemSaveConfigs { ShouldLock = true });
            DM.mSynch.SetPorterStatus_Async(IsOnline, UserId, NewStatusId, DateTime.Now);
        }
        /// <summary>
        /// Races the session poll against a delay of timeout milliseconds (5000 by default). Both
        /// branches end in the same comparison, so the result only says whether the stored StatusId
        /// equals StatusId when the wait ends; a missing user status gives false.
        /// </summary>
        public async Task<bool> AwaitForStatusResponse(Int64 StatusId, int timeout = 5000)
        {
            var responeReceivedTask = AwaitSessionSynchroniseAsync();
            var delayTask = Task.Delay(timeout);

            var result = await Task.WhenAny(responeReceivedTask, delayTask);

            if (result == responeReceivedTask)
            {

                await responeReceivedTask;

                var userStatus = DM.GetUserStatus();
                if (userStatus != null)
                    return userStatus.StatusId == StatusId;
                else return false;
            }
            else
            {
                var userStatus = DM.GetUserStatus();
                if (userStatus != null)
                    return userStatus.StatusId == StatusId;
                else return false;
            }
        }

       
        /// <summary>
        /// Polls every 300 ms until the session's entity state is Synchronized. There is no exit
        /// condition of its own, so it only stops once that state is reached, and the caller's
        /// timeout does not cancel it.
        /// </summary>
        private async Task<bool> AwaitSessionSynchroniseAsync()
        {

            bool keepPolling = true;
            bool HasSessationSynchonise= false;
            do
            {
                HasSessationSynchonise = DM.Session.GetEntityState() == ClientEntityState.Synchronized;

                if (HasSessationSynchonise)
                {
                    keepPolling = false;
                }

                // The delay runs even after Synchronized is seen, so the task completes about 300
                // ms after the state is observed.
                await Task.Delay(300);

            } while (keepPolling);

            return HasSessationSynchonise;
        }

        public IEnumerable<PorterJob> GetScheduledTasks(PorterJob curJob)
        {
            return DM.GetScheduledTasks(curJob);
        }

        /// <summary>
        /// A deferred query: the filter on OnHold, not Rejected and not Completed runs again on
        /// every enumeration.
        /// </summary>
        public IEnumerable<PorterJob> GetOnHoldTasks()
        {
            return DM.GetItems<PorterJob, Int64>().Where(x => x.OnHold && !x.Rejected && x.GetJobStatus() != JobStatus.Completed);
        }

        public PorterJob GetCurrentTask()
        {
            return DM.GetCurrentTask();
        }
        public PorterJob GetEmergencyTask()
        {
            return DM.GetEmergencyTask();
        }

        public void InvokePorterSynch(bool isOnline)
        {
            DM.InvokePorterSynch(isOnline);
        }

        /// <summary>
        /// Returns a greeting with the user's name, or an empty string when there is no session or
        /// the user is not found.
        /// </summary>
        public String GetUserDetails()
        {
            if (DM.Session == null)
            {
                return string.Empty;
            }

            Int64 userId = DM.Session.pkUserId;
            var user = DM.GetItem<PorterUser, Int64>(userId);
            if (user != null)
            {
                return string.Format("Welcome, {0} {1}", user.FirstName, user.LastName);
            }

            return string.Empty;
        }
        /// <summary>
        /// Stores location.Id as the session's CurrentLocation, which GetDefaultLocation later
        /// matches against pkSiteZoneId. The session is saved with a lock before the change is
        /// sent.
        /// </summary>
        public void SetPorterNewLocation(Location location, bool IsOnline)
        {
            if (DM.Session == null)
            {
                return;
            }
            Int64 UserId = DM.Session.pkUserId;


            DM.Session.CurrentLocation = location.Id;
            DM.Session.SetEntityState(ClientEntityState.Modified);
            DM.SaveItem<UserSession, Int64>(DM.Session, new ItemSaveConfigs { ShouldLock = true });

            DM.mSynch.SetPorterNewLocation_Async(IsOnline, UserId, location.Id);
        }



        /// <summary>
        /// Only sends the status and changes nothing locally. The lookup is case-insensitive,
        /// nothing is sent if no status is described as offline, and duplicate matches make
        /// SingleOrDefault throw.
        /// </summary>
        public void SendOfflineStatusForPorter(bool IsOnline)
        {
            if (DM.Session == null)
            {
                return;
            }
            Int64 UserId = DM.Session.pkUserId;

            var offlineStatus = PorterStatuses.SingleOrDefault(x => x.description.ToLower().Equals("offline"));
            if (offlineStatus != null)
            {
                DM.mSynch.SetPorterStatus_Async(IsOnline, UserId, offlineStatus.pkStatusId, DateTime.Now);
            }
        }

        /// <summary>
        /// Same as the offline send but for "available", with any exception logged instead of
        /// thrown.
        /// </summary>
        public void SendStatusAvaialble(bool IsOnline)
        {

            try
            {
                if (DM.Session == null)
                {
                    return;
                }
                Int64 UserId = DM.Session.pkUserId;

                var availableStatus = PorterStatuses.SingleOrDefault(x => x.description.ToLower().Equals("available"));
                if (availableStatus != null)
                {
                    DM.mSynch.SetPorterStatus_Async(IsOnline, UserId, availableStatus.pkStatusId, DateTime.Now);
                }

            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);

            }
        }

        /// <summary>
        /// Defaults the current id to 1 when no user status is stored. For example, with a stored
        /// id of 4 and "Offline" mapped to 9, the Offline status is returned; with 9 stored, null
        /// is returned. An unknown name also returns null.
        /// </summary>
        public PorterStatus GetPorterStatusIfNotEquals(String newstatus)
        {
            if (DM.Session == null)
            {
                return null;
            }
            Int64 UserId = DM.Session.pkUserId;

            Int64 PorterStatusId = 1;
            UserStatus usrStatus = DM.GetUserStatus();
            if (usrStatus != null)
            {
                PorterStatusId = usrStatus.StatusId;
            }

            var newStatus = PorterStatuses.SingleOrDefault(x => x.description.ToLower().Equals(newstatus.ToLower()));
            if (newStatus == null)
            {
                return null;
            }

            if (PorterStatusId != newStatus.pkStatusId)
            {
                return newStatus;
            }

            return null;
        }

        /// <summary>
        /// Uses the same default id of 1 as GetPorterStatusIfNotEquals, and returns an empty string
        /// when that id is not in the list.
        /// </summary>
        public String GetCurrentStatusDescription()
        {
            Int64 currentStatusId = 1;
            UserStatus usrStatus = DM.GetUserStatus();
            if (usrStatus != null)
            {
                currentStatusId = usrStatus.StatusId;
            }

            var currentStatus = PorterStatuses.SingleOrDefault(x => x.pkStatusId == currentStatusId);
            if (currentStatus == null)
            {
                return string.Empty;
            }

            return currentStatus.description;
        }

        /// <summary>
        /// Leaves at most one job flagged. It returns early only when the job already has the
        /// requested flag and no more than one job is flagged. Otherwise every other flagged job is
        /// cleared, saved and sent before the current job is updated, and a porter sync is invoked
        /// at the end. For example, with A and B flagged and CurrentJob A set to true, B is
        /// cleared.
        /// </summary>
        public void SaveJobManualSelection(PorterJob CurrentJob, bool HasConnectivity, bool SelectedManually)
        {
            var ManuallySelectedTasks = DM.GetItems<PorterJob, Int64>().Where(x => x.SelectedManually);

            bool result = ManuallySelectedTasks.Count() > 1;

            if (CurrentJob.SelectedManually == SelectedManually && !result)
            {
                return;
            }


            // ToList takes a snapshot before the loop changes the SelectedManually values that the
            // query filters on.
            foreach (var item in DM.GetItems<PorterJob, Int64>().Where(x => x.SelectedManually && x.Id != CurrentJob.Id).ToList())
            {
                item.SelectedManually = false;
                item.SetEntityState(ClientEntityState.Modified);
                item.AppendModificationType(PorterJob.ModificationType.SelectedManually);
                DM.SaveItem<PorterJob, Int64>(item, new ItemSaveConfigs { ShouldLock = true });
                DM.mSynch.SetTaskSelectedManually_Async(HasConnectivity, item);

            }

            CurrentJob.SetEntityState(ClientEntityState.Modified);
            CurrentJob.AppendModificationType(PorterJob.ModificationType.SelectedManually);
            CurrentJob.SelectedManually = SelectedManually;
            DM.SaveItem<PorterJob, Int64>(CurrentJob, new ItemSaveConfigs { ShouldLock = true });

            DM.mSynch.SetTaskSelectedManually_Async(HasConnectivity, CurrentJob);
            DM.InvokePorterSynch(HasConnectivity);
        }

        public List<PorterJob> GetStackedJobsItemsFromParentJobId(Int64 fkParentJobId)
        {
           return DM.GetStackedJobsItemsFromParentJobId(fkParentJobId);
        }
    }
}
