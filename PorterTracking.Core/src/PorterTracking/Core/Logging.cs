using System;
using System.Linq;

namespace PorterTracking.Core
{
    using SQLite;

    /// <summary>
    /// One log entry in memory. Type keeps the LoggingHelper.Type enum here, while LogContainer
    /// stores the same kind of value as a plain int in LogType.
    /// </summary>
    public class Log
    {
        public string Message { get; set; }

        public Exception Exception { get; set; }

        public string StackTrace { get; set; }

        public LoggingHelper.Type Type { get; set; }

        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// This is a wrapper for each stored debug log file.
    /// <br />
    /// <br />
    /// This allows the log file to be searched etc. in a tidier way than file 
    /// path strings. Once created these logs are not expected to be modified 
    /// by the client code (this is a model class only.)
    /// </summary>
    public class LogContainer : EntityBase<Guid>
    {
        private Guid id;

        public LogContainer()
        {
            // Every new container gets a fresh Guid, so two containers only share an Id if one is
            // set explicitly.
            Id = Guid.NewGuid();
        }

        // Modified ID to remove the PK tag!
        [Ignore]
        public override Guid Id
        {
            get => id;
            set
            {
                // Both the base value and the local field are written, so EntityBase and this
                // class always report the same Id.
                base.Id = value;
                id = value;
            }
        }

        /// <summary>
        /// Local date in a way that is human readable
        /// It may not be unique!
        /// </summary>
        /// <value>The log date.</value>
        public string LogDate { get; set; }

        /// <summary>
        /// Local date in ticks to ease using a query's ORDER BY command
        /// </summary>
        /// <value>The log date ticks.</value>
        public long LogDateTicks { get; set; }

        /// <summary>
        /// The type from the int from LoggingHelper.Type
        /// </summary>
        /// <value>The type of the log.</value>
        public int LogType { get; set; }

        /// <summary>
        /// The file contents as a string.
        /// </summary>
        /// <value>The container.</value>
        public string Container { get; set; }
    }

}
