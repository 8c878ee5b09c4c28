using Newtonsoft.Json;

namespace PorterTracking.Core.Models.Synch
{
    /// <summary>
    /// Describes one part that failed a request; JsonIgnore keeps partcode out of JSON.
    /// </summary>
    public class RequestPartsFailed
    {
        public long partId { get; set; }
        public decimal quantity { get; set; }
        [JsonIgnore]
        public string partcode { get; set; }
    }
}
