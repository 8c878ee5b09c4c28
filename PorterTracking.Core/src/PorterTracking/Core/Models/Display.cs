/*
 * Pairs a display string with a flag for whether it is selected.
 */
namespace PorterTracking.Core.Models
{
    public class Display
    {
        public string Value { get; set; }

        public bool Selected { get; set; }
    }
}
