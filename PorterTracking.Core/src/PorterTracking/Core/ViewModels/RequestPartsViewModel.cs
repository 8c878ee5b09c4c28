/*
 * Handles parts requests for a porter job. It can link a parts order to a job, load every stored
 * part on a background task, and postpone a job with a comment that lists the missing part codes.
 * Each change to a job loads the job through DataManager.Instance, edits it and saves it with
 * ShouldLock set. Postponing also passes the saved job to PostponeJob_Async.
 */
using PorterTracking.Core.Configurations;
using PorterTracking.Core.Models.Deserialization;
using PorterTracking.Core.Models.Synch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PorterTracking.Core.ViewModels
{
    public class RequestPartsViewModel : BaseViewModel
    {
        #region Constructors

        public RequestPartsViewModel() : base()
        {
        }

        #endregion

        public void SetOrderToTask(long jobTaskId, string PartsOrderId)
        {
            // If no job has this id, nothing is changed or saved.
            var porterJob = DataManager.Instance.GetItem<PorterJob, long>(jobTaskId);
            if (porterJob != null)
            {
                porterJob.HasOrder = true;
                long ParsedId = 0;
                // If PartsOrderId is null or is not a valid long, TryParse leaves ParsedId at 0,
                // and that 0 is saved as OrderId while HasOrder stays true.
                long.TryParse(PartsOrderId, out ParsedId);
                porterJob.OrderId = ParsedId;
                DataManager.Instance.SaveItem<PorterJob, long>(porterJob, new ItemSaveConfigs() { ShouldLock = true }, true);
            }
        }

        public async Task<List<PartItem>> GetParts()
        {
            // The read runs inside Task.Factory.StartNew, so the caller can await it instead of
            // blocking.
            return await Task.Factory.StartNew(delegate ()
            {
                var parts = DM.GetItems<PartItem, long>().ToList();
                if (parts == null)
                {
                    parts = new List<PartItem>();
                }
                return parts;
            });
        }

        public void PostponeTask(long JobTaskId, long PostponeReasonId, RequestPartsFailed[] FailedPartsList, string TimeSheet)
        {
            // If the AddPostpone flag is not set in AppFlags, the method does nothing at all.
            if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.AddPostpone))
            {
                var porterJob = DataManager.Instance.GetItem<PorterJob, long>(JobTaskId);
                long userId = DataManager.Instance.Session.pkUserId;
                if (porterJob != null)
                {
                    // For the failed codes A1 and B2, the comment is the header, then two newlines
                    // and A1, then two newlines and B2. An empty list leaves only the header.
                    string comment = "Missing parts codes:";
                    foreach (var part in FailedPartsList)
                    {
                        comment += $"{System.Environment.NewLine}{System.Environment.NewLine}{part.partcode}";
                    }

                    porterJob.SetEntityState(ClientEntityState.Modified);
                    porterJob.Rejected = true;
                    porterJob.PostponeReasonId = PostponeReasonId;
                    porterJob.PostponeComment = comment;
                    porterJob.TimeSheet = TimeSheet;
                    porterJob.SetEntityState(ClientEntityState.Modified);
                    // Records Postpone as the kind of modification made to the job.
                    porterJob.AppendModificationType(PorterJob.ModificationType.Postpone);
                    DataManager.Instance.SaveItem<PorterJob, long>(porterJob, new ItemSaveConfigs() { ShouldLock = true }, true);
                    // This call comes after the local save, so it receives the job with the
                    // postponement fields already set.
                    DataManager.Instance.mSynch.PostponeJob_Async(true, porterJob);
                }
            }
        }
    }
}
