/*
 * Adds nothing to BaseViewModel and declares no members of its own.
 */
using PorterTracking.Core;

namespace PorterTracking.Core
{
    public class SceduledJobsViewModel : BaseViewModel
    {
    }
}
