namespace PorterTracking.Core.Models
{
  using System;

  /// <summary>
  /// A types of Task which the porter can be associated with.
  /// </summary>
  [Serializable]
  public class TaskType : CoreEntity
  {
    /// <summary>
    /// The name of the task types, e.g Safegguarding, COSHH, Supplies.
    /// </summary>
    public string TaskTypeName { get; set; }

    /// <summary>
    /// The number of tasks which are assigned to this type of task.
    /// </summary>
    public long TaskCount { get; set; }
  }
}
