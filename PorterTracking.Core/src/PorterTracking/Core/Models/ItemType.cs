/*
 * Distinguishes location items from button items, numbered 0 and 1.
 */
namespace PorterTracking.Core.Models
{
    public enum ItemType
    {
        Location = 0,
        Button = 1
    }
}
