/*
 * Holds the title, name and popup settings for one active-job entry; TextColor starts as
 * ItemColor.Default.
 */
namespace PorterTracking.Core
{
    public class JobActiveItem
    {
        public string Title { get; set; }

        public string Name { get; set; }

        public bool IsPopup { get; set; }

        public ItemColor TextColor = ItemColor.Default;

        public PopupType PopupType;
    }
}
