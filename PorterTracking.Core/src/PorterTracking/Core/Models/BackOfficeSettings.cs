/*
 * Groups boolean settings for cost codes, overnight-job security checks and sign-out, rounding to
 * planned time and placing jobs on hold.
 */
namespace PorterTracking.Core.Models
{
    public class BackOfficeSettings : CoreEntity
    {
        public bool UseCostCodes { get; set; }

        public bool IsSecurityCheckRequiredForOvernightJob { get; set; }

        public bool MustSignOutOfOvernightJobs { get; set; }

        public bool RoundDownToPlannedTime { get; set; }

        public bool AppCanPlaceJobOnHold { get; set; }
    }
}
