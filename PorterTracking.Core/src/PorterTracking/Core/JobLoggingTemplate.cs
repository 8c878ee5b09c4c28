/*
 * Maps a job logging template XML document onto objects with XmlSerializer: the root holds
 * repeated Field elements, each read attribute by attribute into a JobLogField, while the
 * XmlIgnore members are skipped on both reading and writing.
 */
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    [XmlRoot("JobLoggingTemplate")]
    public class JobLoggingTemplate
    {
        /// <summary>
        /// Each repeated Field element becomes one entry of the array.
        /// </summary>
        [XmlElement("Field")]
        public JobLogField[] Field { get; set; }
    }

    [XmlRoot("Field")]
    public class JobLogField
    {
        [XmlAttribute("HeaderName")]
        public String HeaderName { get; set; }

        [XmlAttribute("ParameterName")]
        public String ParameterName { get; set; }

        [XmlAttribute("Type")]
        public String Type { get; set; }

        [XmlAttribute("OptionList")]
        public String OptionList { get; set; }

        [XmlAttribute("DataValue")]
        public String DataValue { get; set; }

        [XmlAttribute("DataText")]
        public String DataText { get; set; }

        /// <summary>
        /// A missing ReadOnly or UseClientDefaultValue attribute deserializes as false; a value
        /// that is present must be a valid XML boolean, such as true or 1.
        /// </summary>
        [XmlAttribute("ReadOnly")]
        public Boolean ReadOnly { get; set; }

        [XmlAttribute("UseClientDefaultValue")]
        public Boolean UseClientDefaultValue { get; set; }

        /// <summary>
        /// Holds the field's entered or default value as text.
        /// </summary>
        [XmlAttribute("Conforms")]
        public String Conforms { get; set; }

        [XmlIgnore]
        public String ConformsTextDescription { get; set; }

        /// <summary>
        /// These ids are not in the XML, so a deserialized field keeps 0 here until code assigns
        /// them.
        /// </summary>
        [XmlIgnore]
        public Int64 fkJobLoggingTemplateId { get; set; }

        [XmlIgnore]
        public Int64 fkHospitalGroupId { get; set; }
    }

}
