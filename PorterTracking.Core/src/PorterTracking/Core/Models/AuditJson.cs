/*
 * Holds one audit record as a single JSON string.
 */
namespace PorterTracking.Core.Models
{
    public class AuditJson
    {
        public string json_object { get; set; }
    }
}
