/*
 * Builds the label and value rows shown for a porter job, and records a porter's accept or reject
 * decision for single or stacked jobs. GetItemsFromJob fills its rows on a background task and
 * chooses them from the job's flags, while additional-porter jobs get a short fixed summary
 * instead. Each accept or reject method sets the job's flags, status and modification type, saves
 * it locally with ShouldLock, then calls a DM.mSynch method with the connectivity flag. The
 * stacked variants load every job under the parent id and update and save each one, then make one
 * sync call for the parent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using static PorterTracking.Core.PorterJob;
using SQLite;

namespace PorterTracking.Core
{
    /// <summary>
    /// View model over DM, inherited from BaseViewModel, for a porter's current job allocation.
    /// </summary>
    public class JobsAllocationViewModel : BaseViewModel
    {
        /// <summary>
        /// Awaits with ConfigureAwait(true), so the caller resumes on its own context. Exceptions
        /// inside the task are logged, not thrown, so the caller gets whatever rows were added
        /// before the failure. ReduceSpace only shortens month names in the date rows.
        /// </summary>
        public async Task<List<JobAllocationItem>> GetItemsFromJob(PorterJob job, bool ReduceSpace = false)
        {
            var ret = new List<JobAllocationItem>();
            // ret is returned only after the task is awaited, so the caller never sees the list
            // while it is still being filled.
            var t = Task.Factory.StartNew(() =>
            {
                try
                {
                    if (job.isAdditionalPorter)
                    {
                        ret.AddRange(GetItemsFromJobForAdditionalPorter(job, ReduceSpace));
                        // This return leaves only the lambda, so the regular rows below are
                        // skipped.
                        return;
                    }

                    if (!string.IsNullOrEmpty(job.TaskWarning))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Warning", Name = job.TaskWarning, TextColor = ItemColor.Red });
                    }

                    // A start of 14:07:09 on 5 March gives "March 05, 14:07:09", or "Mar 05,
                    // 14:07:09" with ReduceSpace. H is the 24-hour clock without a leading zero,
                    // and month names follow the current culture.
                    var dateTimeFormat = !ReduceSpace ? "MMMM dd, H:mm:ss" : "MMM dd, H:mm:ss";

                    // The task number is shown when present; otherwise the row falls back to
                    // pkJobTaskId under a different title.
                    if (!job.TaskNumber.HasValue)
                    {
                        ret.Add(new JobAllocationItem() { Title = "Task Id #", Name = job.pkJobTaskId.ToString() });
                    }
                    else
                    {
                        ret.Add(new JobAllocationItem() { Title = "Task Number #", Name = job.TaskNumber.ToString() });
                    }

                    // The parts order row stays only until OrderCollected is set.
                    if (job.HasOrder && !job.OrderCollected)
                    {
                        ret.Add(new JobAllocationItem()
                        {
                            Title = "Parts Order #",
                            Name = $"Please collect the parts from the warehouse.\n\nThe order number is: {job.OrderId}",
                            TextColor = ItemColor.Red
                        });
                    }

                    if (!string.IsNullOrEmpty(job.JobCategory))
                        ret.Add(new JobAllocationItem() { Title = "Category", Name = job.JobCategory });

                    if (!string.IsNullOrEmpty(job.patientCovidStatus))
                    {
                        var color = ItemColor.Default;
                        // The comparison ignores case, so "Positive" gives red and "PENDING" gives
                        // amber. Any other non-empty value keeps the default colour.
                        if (job.patientCovidStatus.ToLower() == "positive") { color = ItemColor.Red; }
                        if (job.patientCovidStatus.ToLower() == "pending") { color = ItemColor.Amber; }
                        ret.Add(new JobAllocationItem() { Title = "Covid Status", Name = job.patientCovidStatus, TextColor = color });
                    }

                    // Description is always added, even when it is null or empty.
                    ret.Add(new JobAllocationItem() { Title = "Description", Name = job.taskDescription });

                    // Security jobs get a checklist popup row built from the raw locations XML
                    // instead of pickup and delivery rows.
                    if (job.isSecurity && !string.IsNullOrEmpty(job.CheckListLocationsXML))
                    {
                        ret.Add(new JobAllocationItem()
                        { Title = "Locations", Name = job.CheckListLocationsXML, IsPopup = true, PopupType = PopupType.CheckList });
                    }

                    if (!job.isSecurity)
                    {
                        ret.Add(new JobAllocationItem() { Title = "Pickup", Name = job.PickupFromLocation });
                    }

                    if (!string.IsNullOrEmpty(job.pickupBedNumber))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Pickup Bed Number", Name = job.pickupBedNumber });
                    }

                    ret.Add(new JobAllocationItem() { Title = "Time", Name = job.taskStartTime.ToString(dateTimeFormat) });

                    ret.Add(new JobAllocationItem() { Title = "Priority", Name = job.Priority });
                    ret.Add(new JobAllocationItem() { Title = "Task Type", Name = job.JobType });

                    if (!job.isSecurity)
                    {
                        ret.Add(new JobAllocationItem() { Title = "Delivery", Name = job.DeliverToLocation });
                    }

                    if (!string.IsNullOrEmpty(job.JobEquipment))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Equipment", Name = job.JobEquipment });
                    }

                    if (!string.IsNullOrEmpty(job.Asset))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Asset", Name = job.Asset });
                    }

                    // The null check has to come before Trim. A whitespace-only comment adds no
                    // row.
                    if (job.Comments != null && !string.IsNullOrEmpty(job.Comments.Trim()))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Comments", Name = job.Comments });
                    }

                    if (!string.IsNullOrEmpty(job.JobInstructions))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Instructions", Name = job.JobInstructions, IsPopup = true, PopupType = PopupType.JobInstructions });
                    }

                    if (!string.IsNullOrEmpty(job.deliveryBedNumber))
                    {
                        ret.Add(new JobAllocationItem() { Title = "Delivery Bed Number", Name = job.deliveryBedNumber });
                    }

                    // Patient rows appear only when a patient name exists. The "Hospital Number"
                    // row takes its value from NHS_Number and is placed before the name.
                    if (!string.IsNullOrEmpty(job.PatientName))
                    {
                        if (!string.IsNullOrEmpty(job.NHS_Number))
                            ret.Add(new JobAllocationItem() { Title = "Hospital Number", Name = job.NHS_Number });

                        ret.Add(new JobAllocationItem() { Title = "Patient Name", Name = job.PatientName });
                        if (job.DT_Date_Of_Birth.HasValue)
                            ret.Add(new JobAllocationItem() { Title = "Date of Birth", Name = job.DT_Date_Of_Birth.Value.ToString("dd/MM/yyyy") });

                        if (job.DT_PatientReadyTime.HasValue)
                            ret.Add(new JobAllocationItem() { Title = "Patient Ready Time", Name = job.DT_PatientReadyTime.Value.ToString(dateTimeFormat) });

                        if (!string.IsNullOrEmpty(job.address))
                            ret.Add(new JobAllocationItem() { Title = "Address", Name = job.address });
                    }

                    // The custom row needs both header and text, and the header becomes the row
                    // title.
                    if (!string.IsNullOrEmpty(job.CustomDetailsHeader)
                        && !string.IsNullOrEmpty(job.CustomDetailsText))
                        ret.Add(new JobAllocationItem()
                        { Title = job.CustomDetailsHeader, Name = job.CustomDetailsText });
                }
                catch (System.Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
            });
            await t.ConfigureAwait(true);
            return ret;
        }

        /// <summary>
        /// Gives four rows in fixed order: a title-only heading, the task id (pkJobTaskId, never
        /// TaskNumber), pickup and delivery.
        /// </summary>
        private List<JobAllocationItem> GetItemsFromJobForAdditionalPorter(PorterJob job, bool ReduceSpace = false)
        {
            var allocationItems = new List<JobAllocationItem>();
            allocationItems.Add(
                new JobAllocationItem()
                {
                    Title = "Resource Assistance Required"
                });

            allocationItems.Add(
                new JobAllocationItem()
                {
                    Title = "Task #",
                    Name = job.pkJobTaskId.ToString()
                });

            allocationItems.Add(
                new JobAllocationItem()
                {
                    Title = "Pickup",
                    Name = job.PickupFromLocation
                });

            allocationItems.Add(
                new JobAllocationItem()
                {
                    Title = "Delivery",
                    Name = job.DeliverToLocation
                });

            return allocationItems;
        }


        /// <summary>
        /// A synchronous pass-through used by the stacked accept and reject methods.
        /// </summary>
        public List<PorterJob> GetStackedJobsItemsFromParentJobId(long fkParentJobId)
        {
            return DM.GetStackedJobsItemsFromParentJobId(fkParentJobId);
        }

        /// <summary>
        /// True while the job is still stored locally; a sync may have removed it.
        /// </summary>
        public bool JobExist(long Id)
        {
            // Looks the job up by id in local storage; a null result means it is not stored.
            return DM.GetItem<PorterJob, long>(Id) != null;
        }

        /// <summary>
        /// Runs the lookup on a background task. On an exception it logs and returns the empty list
        /// it started with, rather than throwing.
        /// </summary>
        public async Task<List<PorterJob>> GetStackedJobsItemsFromParentJobIdAsync(long fkParentJobId)
        {
            var ret = new List<PorterJob>();
            try
            {
                ret = await Task.Factory.StartNew(() => DM.GetStackedJobsItemsFromParentJobId(fkParentJobId)).ConfigureAwait(true);
            }
            catch (System.Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return ret;
        }

        // Task Rejections
        /// <summary>
        /// Get task rejection reasons
        /// </summary>
        public List<TaskRejectReason> GetTaskRejectReason()
        {
            // On failure the exception is logged and the list is returned as it stands, so callers
            // get a list, never null.
            var items = new List<TaskRejectReason>();
            try
            {
                items.AddRange(DM.GetItems<TaskRejectReason, int>());
            }
            catch (System.Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return items;
        }

        /// <summary>
        /// A positive minutes value picks the delay path. For example, minutes 15 gives
        /// AcceptTaskAllocationWithDelay, status Delayed, and the delayed sync call with
        /// DelayReasonId and 15. Zero or negative minutes gives a plain accept with Not_Started,
        /// and DelayReasonId is then not passed on.
        /// </summary>
        public void AcceptTask(PorterJob currentJob, bool HasConnectivity, long DelayReasonId = 0, short minutes = 0)
        {
            var currentUserId = DM.Session.pkUserId;
            currentJob.acceptedTask = true;
            currentJob.Rejected = false;

            // With SkipStartStep set, acceptance also stamps the actual start time in local time.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.SkipStartStep))
            {
                currentJob.TaskActualStartTime = System.DateTime.Now;
            }

            currentJob.SetEntityState(ClientEntityState.Modified);
            var modType = minutes > 0
                ? ModificationType.AcceptTaskAllocationWithDelay : ModificationType.AcceptTaskAllocation;
            var status = minutes > 0
                ? JobStatus.Delayed : JobStatus.Not_Started;

            currentJob.AppendModificationType(modType);
            currentJob.SetTaskStatus(status);
            // The job is saved locally before the sync call is made.
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs { ShouldLock = true }, true);

            if (minutes <= 0)
                DM.mSynch.AcceptJobAllocation_Async(HasConnectivity, currentUserId, currentJob.Id);
            else
                DM.mSynch.AcceptJobAllocationWithDelay_Async(HasConnectivity, currentUserId,
                    currentJob.Id, DelayReasonId, minutes);
        }

        /// <summary>
        /// Accepts every job that shares the current job's parent id, including the current one if
        /// it is stored under that parent.
        /// </summary>
        public void AcceptStackedTask(PorterJob currentJob, bool HasConnectivity)
        {
            var currentUserId = DM.Session.pkUserId;
            var parentJobId = currentJob.fkParentJobId;
            var items = GetStackedJobsItemsFromParentJobId(parentJobId);

            foreach (var job in items)
            {
                var modType = ModificationType.AcceptStackedJob;
                job.acceptedTask = true;
                job.Rejected = false;
                // Only the first job in the list is marked modified and given AcceptStackedJob.
                // The rest are saved with their flags and status only.
                if (items.IndexOf(job) == 0)
                {
                    job.SetEntityState(ClientEntityState.Modified);
                    job.AppendModificationType(modType);
                }
                job.SetTaskStatus(JobStatus.Not_Started);
                DM.SaveItem<PorterJob, long>(job, new ItemSaveConfigs { ShouldLock = true }, true);
            }

            // One sync call covers the whole stack by parent id, and it is made even when no
            // stacked jobs were found.
            DM.mSynch.AcceptStackedJobAllocation_Async(HasConnectivity, currentUserId, parentJobId);
        }

        /// <summary>
        /// Task rejection
        /// </summary>
        public void RejectTask(PorterJob currentJob,
            long RejectReasonId, string CustomReason, bool HasConnectivity)
        {
            // Rejection clears acceptance, stores the reason id and sets the status to Cancelled.
            var currentUserId = DM.Session.pkUserId;
            currentJob.acceptedTask = false;
            currentJob.Rejected = true;
            currentJob.RejectReasonId = RejectReasonId;

            // An empty custom reason leaves any earlier CustomRejectReason in place, yet the sync
            // call below still receives CustomReason exactly as passed.
            if (!string.IsNullOrEmpty(CustomReason))
            {
                currentJob.CustomRejectReason = CustomReason;
            }

            currentJob.SetTaskStatus(JobStatus.Cancelled);
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.AppendModificationType(ModificationType.RejectTaskAllocation);
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs { ShouldLock = true }, true);
            DM.mSynch.RejectJobAllocation_Async(HasConnectivity, currentUserId,
                currentJob.Id, RejectReasonId, CustomReason);
        }

        /// <summary>
        /// Rejects every job under the parent id in the same way as RejectTask. Only the first job
        /// in the list carries the modified state and RejectStackedJobAllocation.
        /// </summary>
        public void RejectStackedTask(PorterJob currentJob, long RejectReasonId, string CustomReason, bool HasConnectivity)
        {
            var currentUserId = DM.Session.pkUserId;
            var parentJobId = currentJob.fkParentJobId;

            var items = GetStackedJobsItemsFromParentJobId(parentJobId);

            foreach (var job in items)
            {
                job.acceptedTask = false;
                job.Rejected = true;
                job.RejectReasonId = RejectReasonId;

                if (!string.IsNullOrEmpty(CustomReason))
                {
                    job.CustomRejectReason = CustomReason;
                }

                if (items.IndexOf(job) == 0)
                {
                    job.SetEntityState(ClientEntityState.Modified);
                    job.AppendModificationType(ModificationType.RejectStackedJobAllocation);
                }
                job.SetTaskStatus(JobStatus.Cancelled);
                DM.SaveItem<PorterJob, long>(job, new ItemSaveConfigs { ShouldLock = true }, true);
            }
            // The stack sync call passes the reason id but not the custom reason, which is stored
            // only on the local jobs.
            DM.mSynch.RejectStackedJobAllocation_Async(HasConnectivity, currentUserId, parentJobId, RejectReasonId);
        }

       
    }
}
