/*
 * Declares what a job screen offers: reloading the current job, detecting changes among current,
 * scheduled and on-hold jobs, and checking connectivity.
 */
namespace PorterTracking.Core
{
    using System.Collections.Generic;

    public interface IDynamicJobs
    {
        void LoadCurrentJob(bool StopNotification = false);

        bool HasChangeOnJobs(PorterJob job, IEnumerable<PorterJob> ScheduledJobs, IEnumerable<PorterJob> OnHoldJobs);

        bool HasConnectivity();

        void ShowStackedJobSelectedTask(PorterJob SelectedJob, bool Notify = false);
    }
}
