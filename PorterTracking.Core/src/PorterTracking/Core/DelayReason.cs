/*
 * Maps a delay reason from an XML Table element onto EntityBase<int> for SQLite storage. The
 * pkDelayId setter and the Id override keep the inherited Id equal to pkDelayId, delayReason
 * doubles as CheckItemName, and fkParentId is always empty.
 */
using System.Xml.Serialization;

namespace PorterTracking.Core
{
	using SQLite;
	
	[XmlRoot("Table")]
	public class DelayReason : EntityBase<int>, IItemSecection<int>
	{
        private int _pkDelayId;
        [Ignore]
        public override int Id
        {
            get { return pkDelayId; }
            set
            {
                base.Id = value;
                pkDelayId = value;
            }
        }

        [XmlElement(ElementName = "pkDelayId")]
        public int pkDelayId
        {
            get { return _pkDelayId; }
            set
            {
                // Assigning the current value again is skipped, so base.Id is only written on a
                // real change.
                if (_pkDelayId != value)
                {
                    _pkDelayId = value;
                    base.Id = value;
                }
            }
        }

        [XmlElement(ElementName = "delayReason")]
        public string delayReason { get; set; }
        
        [Ignore]
        public string CheckItemName => delayReason;

        public string fkParentId => string.Empty;
    }
}
