/*
 * Defines a button-type selection row for checklists, built on BaseSelection, whose checked flag
 * starts false.
 */
namespace PorterTracking.Core.Models
{
    public class ChecklistSelection : BaseSelection
    {
        public ChecklistSelection()
            : base(RowOptionType.BaseSelection, ItemType.Button)
        {
            this.IsChecked = default(bool);
        }

        public bool IsChecked { get; set; }
    }
}
