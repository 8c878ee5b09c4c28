/*
 * Represents a postpone reason for a selection list, read from the PostponeReason element of a
 * Table row. Id reads pkPostponeReasonId, and either setter updates the base Id. CheckItemName
 * shows the description, and fkParentId is always empty, so the reasons form a flat list.
 */
using PorterTracking.Core;
using SQLite;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    [XmlRoot("Table")]
    public class PostponeReason : EntityBase<int>, IItemSecection<int>
    {
        private int _pkPostponeReasonId;
        [Ignore()]
        public override int Id
        {
            get
            {
                return pkPostponeReasonId;
            }

            set
            {
                base.Id = value;
                pkPostponeReasonId = value;
            }
        }

        [XmlElement("pkPostponeReasonId")]
        public int pkPostponeReasonId
        {
            get
            {
                return _pkPostponeReasonId;
            }
            set
            {
                if (_pkPostponeReasonId != value)
                {
                    _pkPostponeReasonId = value;
                    base.Id = value;
                }
            }
        }

        [XmlElement("PostponeReason")]
        public string PostponeDescription { get; set; }

        [Ignore()]
        public string CheckItemName
        {
            get
            {
                return PostponeDescription;
            }
        }

        public string fkParentId
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
