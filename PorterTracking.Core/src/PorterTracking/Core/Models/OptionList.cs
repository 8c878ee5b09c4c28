/*
 * Defines a selection row that passes BaseSelection to its base as the row type.
 */
namespace PorterTracking.Core.Models
{
    public class OptionList : BaseSelection
    {
        public OptionList()
            : base(RowOptionType.BaseSelection)
        {
        }
    }
}
