/*
 * Lists job statuses numbered from 1, so 0 names no status.
 */
namespace PorterTracking.Core
{
    public enum JobStatus
    {
        Unassigned = 1,
        Not_Started = 2,
        In_Progress = 3,
        Delayed = 4,
        Cancelled = 5,
        On_Hold = 6,
        Completed = 7,
        Accepted_Not_Started = 8
    }
}
