/*
 * Lists row kinds; since they have no explicit values, they number 0 to 4.
 */
namespace PorterTracking.Core.Models
{
    public enum RowOptionType
    {
        ButtonContext,
        BaseSelection,
        Comment,
        Mileage,
        CheckListView,
    }
}
