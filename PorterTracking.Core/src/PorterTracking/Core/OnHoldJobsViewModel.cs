/*
 * Takes a job off hold by reloading it from the data manager, clearing OnHold and marking it
 * manually selected. It sets the status by whether work has begun and records both modifications.
 * It then saves the job with locking before starting the two sync calls that report the resume and
 * the manual selection.
 */
using System;
using PorterTracking.Core;

namespace PorterTracking.Core
{
    public class OnHoldJobsViewModel : BaseViewModel
    {
        public OnHoldJobsViewModel()
        {

        }

        public void SetTaskResume(PorterJob currentJob, bool HasConnectivity)
        {
            PorterJob taskItem =  DM.GetItem<PorterJob, long>(currentJob.Id);
            var userid = DM.Session.pkUserId;
            taskItem.OnHold = false;
            taskItem.SelectedManually = true;
            // A job not yet started goes back to accepted, one already under way to in progress.
            if (!taskItem.JobStarted)
                taskItem.SetTaskStatus(JobStatus.Accepted_Not_Started);
            else
                taskItem.SetTaskStatus(JobStatus.In_Progress);

            taskItem.SetEntityState(ClientEntityState.Modified);
            taskItem.AppendModificationType(PorterJob.ModificationType.SetJobResume);
            taskItem.AppendModificationType(PorterJob.ModificationType.SelectedManually);
            DM.SaveItem<PorterJob, Int64>(taskItem, new ItemSaveConfigs()
            {
                ShouldLock = true
            }, true);
            // Both sync calls get the item only after it has been saved, and nothing here waits on
            // them or checks their outcome.
            DM.mSynch.SetJobResume_Async(HasConnectivity, taskItem);
            DM.mSynch.SetTaskSelectedManually_Async(HasConnectivity, taskItem);
        }
    }
}
