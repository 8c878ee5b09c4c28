namespace PorterTracking.Core.Models
{
  using System;

  /// <summary>
  /// Unified representation of a core entity
  /// </summary>
  [Serializable]
  public class CoreEntity
  {
    /// <summary>
    /// All models derive their long Id from here.
    /// </summary>
    public long Id { get; set; }
  }
}
