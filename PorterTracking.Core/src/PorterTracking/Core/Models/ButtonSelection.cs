/*
 * Defines a button-type selection row built on BaseSelection, with a checked flag that starts
 * false.
 */
namespace PorterTracking.Core.Models
{
    public class ButtonSelection : BaseSelection
    {
        public ButtonSelection()
            : base(RowOptionType.BaseSelection, ItemType.Button)
        {
            this.IsChecked = default(bool);
        }

        public bool IsChecked { get; set; }
    }
}
