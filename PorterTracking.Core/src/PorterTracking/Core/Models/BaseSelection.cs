namespace PorterTracking.Core.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Base of the selectable rows: the row option and item type they are shown with.
    /// </summary>
    public class BaseSelection
    {
        public BaseSelection()
        {
        }

        public BaseSelection(RowOptionType rowOptionType)
        {
            RowOptionType = rowOptionType;
        }

        public BaseSelection(RowOptionType rowOptionType, ItemType itemType)
            : this(rowOptionType)
        {
            ItemType = itemType;
        }

        public RowOptionType RowOptionType { get; set; }

        public ItemType ItemType { get; set; }

        public virtual Dictionary<string, List<SelectionDictionary>> GetSelectionCollection()
        {
            return new Dictionary<string, List<SelectionDictionary>>();
        }
    }
}
