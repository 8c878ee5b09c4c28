/*
 * Defines where parts are kept and how an order for a part spreads decimal quantities over
 * locations, each referred to by location id.
 */
namespace PorterTracking.Core.Models
{
  using Newtonsoft.Json;
  using System.Collections.Generic;

  public class PartLocation
  {
    public long Id { get; set; }

    public string SiteLocation { get; set; }

    public string QRCode { get; set; }
  }

  public class OrderPart : CoreEntity
  {
    /// <summary>
    /// Json.NET writes the list items without type names.
    /// </summary>
    [JsonProperty(ItemTypeNameHandling = TypeNameHandling.None)]
    public List<OrderPartLocation> OrderLocations { get; set; }
  }

  public class OrderPartLocation
  {
    public long LocationId { get; set; }

    public decimal Quantity { get; set; }
  }
}
