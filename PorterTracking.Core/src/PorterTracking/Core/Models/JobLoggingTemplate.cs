/*
 * Describes a job logging template by its description and its option lists.
 */
namespace PorterTracking.Core.Models
{
    using System.Collections.Generic;

    public class JobLoggingTemplate : CoreEntity
    {
        public string Description { get; set; }

        public List<OptionList> OptionLists { get; set; }
    }
}
