/*
 * Maps a task reject reason from an XML Table element onto EntityBase<int> for SQLite storage. The
 * pkRemoveId setter and the Id override keep the inherited Id equal to pkRemoveId, and
 * removalReason serves as CheckItemName.
 */
using System.Xml.Serialization;

namespace PorterTracking.Core
{
	using SQLite;

	[XmlRoot(ElementName = "Table")]
	public class TaskRejectReason : EntityBase<int>, IItemSecection<int>
	{
        private int _pkRemoveId;
        [Ignore]
        public override int Id
        {
            get { return pkRemoveId; }
            set
            {
                base.Id = value;
                pkRemoveId = value;
            }
        }

        [XmlElement(ElementName = "pkRemoveId")]
        public int pkRemoveId
        {
            get { return _pkRemoveId; }
            set
            {
                if (_pkRemoveId != value)
                {
                    _pkRemoveId = value;
                    base.Id = value;
                }
            }
        }
        
        /// <summary>
        /// Unlike the other IItemSecection types here, fkParentId is a settable string read from
        /// the XML rather than a fixed empty value.
        /// </summary>
        [XmlElement(ElementName = "fkParentId")]
		public string fkParentId { get; set; }

		[XmlElement(ElementName = "removalReason")]
		public string removalReason { get; set; }

		[XmlElement(ElementName = "allowCustomReason")]
		public bool allowCustomReason { get; set; }
        
        /// <summary>
        /// [Ignore] keeps this alias of removalReason out of the SQLite columns.
        /// </summary>
        [Ignore]
        public string CheckItemName => removalReason;
    }

}
