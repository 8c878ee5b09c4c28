namespace PorterTracking.Core.Models
{
  using System;

  /// <summary>
  /// Type of string for each of the strings in each entry
  /// </summary>
  public enum LogType
  {
    /// <summary>
    /// Values are explicit and not consecutive, for example Signature is 5 and Reason is 34, so
    /// keep each number unchanged.
    /// </summary>
    TimeSpentTask = 1,

    Signature = 5,

    TimeSpentDepart = 9,

    TaskStatusChange = 7,

    Reason = 34
  }

  /// <summary>
  /// An Entry Item Logging has been done about a job
  /// </summary>
  [Serializable]
  public class LoggedEntry : CoreEntity, IDataColumn
  {
    /// <summary>
    /// Id of the Template which has been used
    /// </summary>
    public long TemplateId { get; set; }

    /// <summary>
    /// Time at which entry has been logged
    /// </summary>
    public DateTime CompletionTime { get; set; }

    /// <summary>
    /// The text of the entry, which DataColumn reads and writes as well.
    /// </summary>
    public string Data { get; set; }

    /// <summary>
    /// Type of data we are holding 
    /// Normall a string in a number so that we knwo what type it is.
    /// One of the diff types from above.
    /// </summary>
    public long Type { get; set; }

    /// <summary>
    /// Gets or sets the logged data.
    /// </summary>
    /// From IDataColumn
    public string DataColumn
    {
      get
      {
        return this.Data;
      }

      set
      {
        this.Data = value;
      }
    }
  }
}
