/*
 * Holds three decimal rates named SynService, SynGPS and SynAud on one entity.
 */
namespace PorterTracking.Core.Models
{
  using System;

  [Serializable]
  public class RefreshRate : CoreEntity
  {
    public decimal SynService { get; set; }

    public decimal SynGPS { get; set; }

    public decimal SynAud { get; set; }
  }
}
