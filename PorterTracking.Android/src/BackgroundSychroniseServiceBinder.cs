using Android.OS;

namespace PorterTracking.Android
{
    /// <summary>
    /// Service binder that allows the caller to interact with the service.
    /// </summary>
    public class BackgroundSychroniseServiceBinder : Binder
    {
        // the service the binder is providing access to
        readonly BackgroundSychroniseService service;

        /// <summary>
        /// Holds the service instance that a bound caller gets back, so the caller can use its
        /// internal methods directly.
        /// </summary>
        public BackgroundSychroniseServiceBinder(BackgroundSychroniseService service)
        {
            this.service = service;
        }

        public BackgroundSychroniseService GetBackgroundSychroniseService()
        {
            return service;
        }
    }
}
