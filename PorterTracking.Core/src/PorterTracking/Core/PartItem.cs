/*
 * Represents a part that can be picked in a selection list, mapped from the XML elements of a
 * Table row. The SQLite-ignored Id and pkPartId stay in step with the base key: setting either one
 * updates the base Id, and Id always reads pkPartId. Selection state, quantities and the ad hoc
 * and add-new flags are kept out of both SQLite and XML, so they live only in memory.
 */
using PorterTracking.Core;
using SQLite;
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    [XmlRoot("Table")]
    public class PartItem : EntityBase<Int64>, IItemSecection<Int64>
    {
        private long _pkPartId;
        [Ignore()]
        public override long Id
        {
            get
            {
                return pkPartId;
            }

            set
            {
                base.Id = value;
                pkPartId = value;
            }
        }

        [XmlElement("pkPartId")]
        public long pkPartId
        {
            get
            {
                return _pkPartId;
            }
            set
            {
                // Only a changed value touches the base key, so assigning the same id again does
                // nothing.
                if (_pkPartId != value)
                {
                    _pkPartId = value;
                    base.Id = value;
                }
            }
        }

        [XmlElement("PartDescription")]
        public string PartDescription { get; set; }
        [XmlElement("PartCode")]
        public string PartCode { get; set; }
        [XmlElement("UnitDescription")]
        public string UnitDescription { get; set; }
        
        [Ignore()]
        [XmlIgnore()]
        public bool Selected { get; set; }
        [Ignore()]
        [XmlIgnore()]
        public Decimal SelectedQuantity { get; set; }
        [Ignore()]
        [XmlIgnore()]
        public Decimal? AvailableQuantity { get; set; }

        /// <summary>
        /// Get whether the item is available in stocks
        /// </summary>
        [Ignore()]
        [XmlIgnore()]
        public bool IsAvailable
        {
            get
            {
                // Unknown stock counts as available; otherwise the selection must not exceed
                // stock. For example, 3 available with 5 selected gives false, and 5 with 5 gives
                // true.
                if (!AvailableQuantity.HasValue)
                {
                    return true;
                }
                else
                {                    
                    if (AvailableQuantity.Value < SelectedQuantity)
                        return false;
                    else
                        return true;
                }
            }
        }

        [Ignore()]
        [XmlIgnore()]
        public Boolean IsAdhoc { get; set; }

        [Ignore()]
        [XmlIgnore()]
        public bool IsAddNewItem { get; set; }

        [Ignore()]
        public string CheckItemName
        {
            get
            {
                return PartDescription;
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
