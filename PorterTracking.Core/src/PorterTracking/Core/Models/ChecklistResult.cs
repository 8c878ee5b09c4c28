/*
 * Records when a checklist, identified by its id, was completed.
 */
namespace PorterTracking.Core.Models
{
  using System;

  [Serializable]
  public class ChecklistResult : CoreEntity
  {
    public DateTime CompletionTime { get; set; }

    public long ChecklistId { get; set; }
  }
}
