/*
 * Holds a job logging template for a hospital group as an XML string. Id is ignored by SQLite and
 * always reads fkHospitalGroupId, and assigning Id writes both that field and the base key.
 */
using SQLite;
using System;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    [XmlRoot("Table")]
    public class JobLoggingTemplateXML : EntityBase<Int64>
    {
        [Ignore]
        public override Int64 Id
        {
            get
            {
                return fkHospitalGroupId;
            }
            set
            {
                base.Id = value;
                fkHospitalGroupId = value;
            }
        }

        [XmlElement("JobLoggingTemplateXML")]
        public string Data { get; set; }

        [XmlElement("fkHospitalGroupId")]
        public Int64 fkHospitalGroupId { get; set; }
    }
}
