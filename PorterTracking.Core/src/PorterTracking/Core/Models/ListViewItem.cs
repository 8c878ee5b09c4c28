/*
 * Defines a selection row built on BaseSelection with a checked flag.
 */
namespace PorterTracking.Core.Models
{
    using System.Collections.Generic;

    public class ListViewItem : BaseSelection
    {
        public bool IsChecked { get; set; }

        /// <summary>
        /// Overrides without change and returns the base class's selection collection as it is.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<SelectionDictionary>> GetSelectionCollection()
        {
            return base.GetSelectionCollection();
        }
    }
}
