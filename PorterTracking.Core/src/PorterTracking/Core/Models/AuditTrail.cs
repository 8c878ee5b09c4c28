namespace PorterTracking.Core.Models
{
    /// <summary>
    /// Audit Trail class.
    /// </summary>
    public class AuditTrail : CoreEntity
    {
        /// <summary>
        /// Message holds the audit text, and the Id comes from CoreEntity.
        /// </summary>
        public string Message { get; set; }
    }
}
