/*
 * Maps a site zone location from an XML Table element onto EntityBase<long> for SQLite storage.
 * Its setters keep pkSiteZoneId and the inherited Id equal; locationName serves as CheckItemName
 * and fkParentId is always empty.
 */
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
	using SQLite;

	[XmlRoot(ElementName = "Table")]
	public class Location : EntityBase<long>, IItemSecection<long>
	{
        private long _pkSiteZoneId;

        [Ignore]
        public override long Id
        {
            get { return pkSiteZoneId; }
            // Setting Id writes base.Id first, then pkSiteZoneId, whose own setter writes base.Id
            // again only when the value differs; for example, Id = 5 on a new item stores 5 in
            // both.
            set
            {
                base.Id = value;
                pkSiteZoneId = value;
            }
        }

        [XmlElement(ElementName = "pkSiteZoneId")]
        public long pkSiteZoneId
        {
            get { return _pkSiteZoneId; }
            set
            {
                if (_pkSiteZoneId != value)
                {
                    _pkSiteZoneId = value;
                    base.Id = value;
                }
            }
        }

		[XmlElement(ElementName = "fkTrustId")]
		public long fkTrustId { get; set; }

		[XmlElement(ElementName = "locationName")]
		public string locationName { get; set; }
		
		[XmlElement(ElementName = "createdBy")]
		public string createdBy { get; set; }

		[XmlElement(ElementName = "created")]
		public DateTime created { get; set; }
		
		[XmlElement(ElementName = "fkHospitalGroupId")]
		public long fkHospitalGroupId { get; set; }
        
        [Ignore]
        public string CheckItemName => locationName;

        public string fkParentId => string.Empty;
    }

}
