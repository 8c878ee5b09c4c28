/*
 * Declares one read-write string property, DataColumn, for implementers.
 */
namespace PorterTracking.Core.Models
{
    public interface IDataColumn
    {
        string DataColumn { get; set; }
    }
}
