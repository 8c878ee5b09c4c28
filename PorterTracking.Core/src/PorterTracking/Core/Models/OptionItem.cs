/*
 * Defines a selection row that passes ButtonContext to its base as the row type.
 */
namespace PorterTracking.Core.Models
{
  public class OptionItem : BaseSelection
  {
    public OptionItem()
      : base(RowOptionType.ButtonContext)
    {
    }
  }
}
