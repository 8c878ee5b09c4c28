/*
 * Subclass of BaseViewModel with only an empty constructor, adding nothing.
 */
namespace PorterTracking.Core
{
	public class JobsAwaitingAllocationViewModel : BaseViewModel
	{
        public JobsAwaitingAllocationViewModel()
        {
        }
    }
}
