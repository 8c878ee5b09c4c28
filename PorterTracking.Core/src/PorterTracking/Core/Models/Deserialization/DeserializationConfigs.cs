/*
 * Option flags for deserialization; all three default to false, with ShouldSetUserId by its type
 * default.
 */
namespace PorterTracking.Core.Models.Deserialization
{
    public class DeserializationConfigs
    {
        public bool ShouldSetUserId { get; set; }
        public bool ShouldRemoveOutdatedItems { get; set; } = false;
        public bool HardReplace { get; set; } = false;
    }
}
