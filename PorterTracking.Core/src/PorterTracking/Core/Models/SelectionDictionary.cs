/*
 * Pairs a value with a selected flag, as used in selection collections.
 */
namespace PorterTracking.Core.Models
{
    public class SelectionDictionary
    {
        public string Value { get; set; }

        public bool Selected { get; set; }
    }
}
