/*
 * Maps a porter status from an XML Table element onto EntityBase<long> for SQLite storage. The
 * pkStatusId setter and the Id override keep the inherited Id equal to pkStatusId, description
 * serves as CheckItemName, and fkParentId is always empty.
 */
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
	using SQLite;

	[XmlRoot(ElementName = "Table")]
	public class PorterStatus : EntityBase<long>, IItemSecection<long>
	{
        private long _pkStatusId;
        [Ignore]
        public override long Id
        {
            get { return pkStatusId; }
            set
            {
                base.Id = value;
                pkStatusId = value;
            }
        }

		[XmlElement(ElementName = "description")]
		public string description { get; set; }

        [XmlElement(ElementName = "pkStatusId")]
        public long pkStatusId
        {
            get { return _pkStatusId; }
            set
            {
                // Assigning the current value again changes nothing, so base.Id is only updated on
                // an actual change.
                if (_pkStatusId != value)
                {
                    _pkStatusId = value;
                    base.Id = value;
                }
            }
        }

        [XmlElement(ElementName = "createdBy")]
		public long createdBy { get; set; }

		[XmlElement(ElementName = "created")]
		public DateTime created { get; set; }

		[XmlElement(ElementName = "availableStatus")]
		public bool availableStatus { get; set; }
        
        /// <summary>
        /// [Ignore] keeps this alias of description out of the SQLite columns.
        /// </summary>
        [Ignore]
        public string CheckItemName => description;

        public string fkParentId => string.Empty;
    }
}
