namespace PorterTracking.Core.Models.Synch
{
    /// <summary>
    /// Wraps a result of any type T together with a Success flag.
    /// </summary>
    public class SynchResult<T>
    {
        public T Result { get; set; }
        public bool Success { get; set; }
    }
}
