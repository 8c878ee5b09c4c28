/*
 * Stores one named option list as raw XML text, keyed by its string name.
 */
using System;
using System.Xml.Serialization;


namespace PorterTracking.Core
{
    public class JobLog_OptionList : EntityBase<String>
    {
        public String OptionListData { get; set; }
    }
}
