/*
 * Holds the XML record of a finished task and a wrapper that reads a service reply out of a list
 * of status strings. CompletedTaskDetails writes each property as an XML attribute. The two
 * handover attributes are written only when the non-serialized RequiresHandoverOption flag is set,
 * using the XmlSerializer ShouldSerialize naming convention. ServiceResponse gets both its outcome
 * and its value from Status. The first entry carries the outcome text and the last entry carries
 * the value, and a list with fewer than two entries counts as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    // Completed Task Data Entry Provider.
    public class CompletedTaskDetails
    {
        [XmlAttribute("pkTaskId")]
        public Int64 pkTaskId { get; set; }
        [XmlAttribute("CompletionTime")]
        public DateTime CompletionTime { get; set; }
        [XmlAttribute("ResponsiblePerson")]
        public string ResponsiblePerson { get; set; }
        [XmlAttribute("Signature")]
        public string Signature { get; set; }
        [XmlAttribute("UserId")]
        public Int64 UserId { get; set; }
        [XmlAttribute("TaskActualStartTime")]
        public DateTime TaskActualStartTime { get; set; }
        [XmlAttribute("JobCompletionComments")]
        public string JobCompletionComments { get; set; }
        [XmlAttribute("TimeSpent")]
        public string TimeSpent { get; set; }
        [XmlAttribute("HandoverCompleted")]
        public bool HandoverCompleted { get; set; }

        /// <summary>
        /// This flag is not written to XML itself; it decides whether HandoverCompleted and
        /// HandoverComments appear in the output.
        /// </summary>
        [XmlIgnore]
        public bool RequiresHandoverOption;

        /// <summary>
        /// XmlSerializer finds this method by name, and returning false leaves the
        /// HandoverCompleted attribute out of the XML entirely.
        /// </summary>
        public bool ShouldSerializeHandoverCompleted()
        {
            if (RequiresHandoverOption)
                return true;
            else
                return false;
        }

        [XmlAttribute("HandoverComments")]
        public string HandoverComments { get; set; }
        public bool ShouldSerializeHandoverComments()
        {
            if (RequiresHandoverOption)
                return true;
            else
                return false;
        }
    }


    // Service Response Objects
    public class ServiceResponse
    {
        public enum ResponseType
        {
            Success = 0,
            Failed = 1
        }
        public ResponseType Response
        {
            get
            {
                return GetStatus();
            }
        }
        public string Value
        {
            get
            {
                return GetValue();
            }
        }

        public List<string> Status { get; set; }

        private ResponseType GetStatus()
        {
            ResponseType _result = ResponseType.Failed;
            string statusText = Status.FirstOrDefault();
            // A list with zero or one entry is Failed, so a lone {"Success"} fails because there
            // is no entry left to hold the value.
            if (!Status.Any() || Status.Count() <= 1)
            {
                return ResponseType.Failed;
            }
            if (!string.IsNullOrEmpty(statusText))
            {
                // The match is a case-insensitive substring test, and the failed check comes
                // before the success check. So text holding both words, such as "success after
                // failed", gives Failed.
                if (!statusText.ToLower().Contains("failed") && !statusText.ToLower().Contains("success"))
                {
                    _result = ResponseType.Failed;
                }
                else if (statusText.ToLower().Contains("failed"))
                {
                    _result = ResponseType.Failed;
                }
                else if (statusText.ToLower().Contains("success"))
                {
                    _result = ResponseType.Success;
                }
            }
            return _result;
        }

        private string GetValue()
        {
            // This uses the same two-entry rule as GetStatus, so a list that Response rejects also
            // yields the fixed error text here instead of a value.
            if (!Status.Any() || Status.Count() <= 1)
                return "Error while retrieving response";
            
            return Status.Last();
        }
    }
}
