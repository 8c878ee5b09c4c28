/*
 * Holds the title, name and popup settings for one job-allocation entry, with TextColor starting
 * at ItemColor.Default.
 */
namespace PorterTracking.Core
{
    public class JobAllocationItem
    {
        public string Title { get; set; }

        public string Name { get; set; }

        public bool IsPopup { get; set; }

        public ItemColor TextColor = ItemColor.Default;

        public PopupType PopupType;
    }
}
