/*
 * Maps a CheckListLocations XML document to an array of checklist locations. Each repeated
 * Location element becomes a ChecklistLocation, whose attributes fill its properties.
 */
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core.Models
{
    [XmlRoot("CheckListLocations")]


    public class ChecklistLocations : CompletedTaskDetails
    {
        [XmlElement("Location")]
        public ChecklistLocation[] Entries { get; set; }


    }

    [XmlRoot("Location")]
    public class ChecklistLocation : IItemSecection<long>
    {
        /// <summary>
        /// As a public field without an XML attribute, it is written as a ButtonType element.
        /// </summary>
        public string ButtonType = "";

        [XmlAttribute("LocationID")]
        public long LocationID { get; set; }

        [XmlAttribute("LocationName")]
        public string LocationName { get; set; }

        [XmlAttribute("LocationZoneMapID")]
        public string LocationZoneMapID { get; set; }

        [XmlAttribute("LocationType")]
        public long LocationType { get; set; }

        [XmlAttribute("Conforms")]

        public string Conforms { get; set; }

        [XmlAttribute("Comments")]

        public string Comments { get; set; }

        [XmlIgnore]
        private ItemType _ItemType;

        /// <summary>
        /// Every location reports Id 0 and an empty fkParentId, so neither can tell locations
        /// apart. LocationID is the distinguishing key.
        /// </summary>
        public long Id => 0;

        public string fkParentId => String.Empty; 

        [XmlIgnore]
        public ItemType ItemType { get { return _ItemType; } set { _ItemType = value; } }

        /// <summary>
        /// Mirrors LocationName, so renaming a location changes its checklist label.
        /// </summary>
        [SQLite.Ignore]
        public string CheckItemName { get { return LocationName; } }





    }

}
