/*
 * Describes a stock part by its codes, description, type and locations; its stock figure is
 * nullable and may be absent.
 */
namespace PorterTracking.Core.Models
{
    using System.Collections.Generic;

    public class Part : CoreEntity
    {
        public string SID { get; set; }

        public string Description { get; set; }

        public string QRCode { get; set; }

        public decimal? Stock { get; set; }

        public string PartType { get; set; }

        public List<PartLocation> Locations { get; set; }
    }
}
