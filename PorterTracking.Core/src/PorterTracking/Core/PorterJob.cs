using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SQLite;

namespace PorterTracking.Core
{
    /// <summary>
    /// This is main class holding all allocation related properties
    /// Flags, states and IDs
    /// </summary>

    [XmlRoot(ElementName = "Table")]
    public class PorterJob : EntityBase<long>
    {
        #region XML properties and serialization

        /// <summary>
        /// Task id given when task is issued from booking screen on server
        /// </summary>
        private long _pkJobTaskId;
        /// <summary>
        /// Id is Ignore, so SQLite keeps the value only under pkJobTaskId; both names always read
        /// the same.
        /// </summary>
        [Ignore]
        public override long Id
        {
            get { return pkJobTaskId; }
            set
            {
                // pkJobTaskId's setter writes base.Id again only when the value differs, so the
                // two stay equal either way.
                base.Id = value;
                pkJobTaskId = value;
            }
        }

        /// <summary>
        /// Web service assigned ID, this is not unique on the client
        /// So we cannot make this a primary key
        /// </summary>
        [XmlElement(ElementName = "pkJobTaskId")]
        public long pkJobTaskId
        {
            get { return _pkJobTaskId; }
            set
            {
                // XML reading sets pkJobTaskId, which through this also sets Id; an unchanged
                // value skips the write.
                if (_pkJobTaskId != value)
                {
                    _pkJobTaskId = value;
                    base.Id = value;
                }
            }
        }

        /// <summary>
        /// Friendly job number from backoffice
        /// </summary>
        [XmlElement(ElementName = "TaskNumber")]
        public long? TaskNumber { get; set; }

        [XmlElement(ElementName = "fkPickUpFromId")]
        public long fkPickUpFromId { get; set; }

        /// <summary>
        /// Name of the location that the job will be picked up from.
        /// </summary>
        [XmlElement(ElementName = "PickupFromLocation")]
        public string PickupFromLocation { get; set; }

        [XmlElement(ElementName = "fkDeliverToId")]
        public long fkDeliverToId { get; set; }

        [XmlElement(ElementName = "DeliverToLocation")]
        public string DeliverToLocation { get; set; }

        /// <summary>
        /// State of the patient with relation to COVID-19 Symptoms. In our case it's either `Confirmed`, `Suspected` or `None`
        /// </summary>
        [XmlElement(ElementName = "patientCovidStatus")]
        public string patientCovidStatus { get; set; }

        /// <summary>
        /// Id of the deliver to zone.
        /// </summary>
        [XmlElement(ElementName = "fkDeliverToZoneId")]
        public long fkDeliverToZoneId { get; set; }

        [XmlElement(ElementName = "fkPickUpFromZoneId")]
        public long fkPickUpFromZoneId { get; set; }

        /// <summary>
        /// Task type id related to the backend JobType table.
        /// </summary>
        [XmlElement(ElementName = "fkJobTypeId")]
        public long fkJobTypeId { get; set; }

        /// <summary>
        /// Task type related to the backend JobType table.
        /// </summary>
        [XmlElement(ElementName = "JobType")]
        public string JobType { get; set; }

        /// <summary>
        /// Holds a JobStatus as a long; SetTaskStatus and GetJobStatus convert, and any number
        /// received is kept without a range check.
        /// </summary>
        [XmlElement(ElementName = "fkTaskStatusId")]
        public long fkTaskStatusId { get; set; }

        /// <summary>
        /// Not nullable, so a missing element leaves DateTime.MinValue; the ResponseTime values
        /// further down are nullable and stay null instead.
        /// </summary>
        [XmlElement(ElementName = "taskStartTime")]
        public DateTime taskStartTime { get; set; }

        /// <summary>
        /// Like taskStartTime, an absent element gives DateTime.MinValue, not null.
        /// </summary>
        [XmlElement(ElementName = "taskCompletionTime")]
        public DateTime taskCompletionTime { get; set; }

        [XmlElement(ElementName = "taskDescription")]
        public string taskDescription { get; set; }

        /// <summary>
        /// Patient name, this can be used to link patient with this task
        /// </summary>
        [XmlElement(ElementName = "PatientName")]
        public string PatientName { get; set; }

        /// <summary>
        /// Patient id, this links to specific patient
        /// </summary>
        [XmlElement(ElementName = "fkPatientId")]
        public long fkPatientId { get; set; }

        [XmlElement(ElementName = "pickupBedNumber")]
        public string pickupBedNumber { get; set; }
        [XmlElement(ElementName = "deliveryBedNumber")]
        public string deliveryBedNumber { get; set; }

        /// <summary>
        /// Patient ready date and time as string, resolve to actual DateTime as property DT_PatientReadyTime
        /// </summary>
        [XmlElement(ElementName = "patientReadyTime")]
        public string patientReadyTime { get; set; }
        /// <summary>
        /// Parsed again on every read and never stored; text that DateTimeOffset.Parse rejects
        /// throws from this getter.
        /// </summary>
        [XmlIgnore]
        public DateTime? DT_PatientReadyTime
        {
            get
            {
                // Null or empty text gives null rather than a default date.
                if (!string.IsNullOrEmpty(patientReadyTime))
                {
                    // DateTime keeps the clock time as written and drops the offset: 10:00 with
                    // +02:00 gives 10:00 with Kind Unspecified. Text with no offset is read as
                    // local time.
                    return DateTimeOffset.Parse(patientReadyTime).DateTime;
                }
                return null;
            }
        }

        /// <summary>
        /// Parent job id used when this task is a stacked job
        /// Starting point
        /// </summary>
        [XmlElement(ElementName = "fkParentJobId")]
        public long fkParentJobId { get; set; }

        /// <summary>
        /// Local: Accepted Task Allocation
        /// </summary>
        [XmlElement(ElementName = "acceptedTask")]
        public bool acceptedTask { get; set; }

        /// <summary>
        /// Local: Porter is at task pickup location
        /// </summary>
        [XmlElement(ElementName = "arrived")]
        public bool arrived { get; set; }

        [XmlElement(ElementName = "droppedTask")]
        public bool droppedTask { get; set; }

        /// <summary>
        /// Friendly task priority description
        /// </summary>
        [XmlElement(ElementName = "Priority")]
        public string Priority { get; set; }

        /// <summary>
        /// Backend flag indicating this task must be signed off
        /// Client manipulative object `bool SignOffRequired` serialized from here!
        /// </summary>
        [XmlElement(ElementName = "signOffRequired")]
        public bool signOffRequired { get; set; }

        /// <summary>
        /// Gets or sets a flag of the job that determines if the allocated porter
        /// is allowed to cancel their job.
        /// </summary>
        [XmlElement(ElementName = "allowsCancellation")]
        public bool allowsCancellation { get; set; }

        #region Additional Assets

        /// <summary>
        /// New job asset property can be serialized from client to id on server
        /// </summary>
        [XmlElement(ElementName = "Asset")]
        public string Asset { get; set; }

        #endregion
        
        #region Originating request info and instructions

        /// <summary>
        /// Porter comments for job if any present
        /// This is booking comments recorded by the booker
        /// </summary>
        [XmlElement(ElementName = "comments")]
        public string Comments { get; set; }

        /// <summary>
        /// Job instructions from booker
        /// </summary>
        [XmlElement(ElementName = "jobInstructions")]
        public string JobInstructions { get; set; }

        /// <summary>
        /// Booker name for request
        /// </summary>
        [XmlElement(ElementName = "bookerName")]
        public string BookerName { get; set; }

        /// <summary>
        /// Booker number for additional instructions
        /// </summary>
        [XmlElement(ElementName = "bookerPhoneNumber")]
        public string BookerPhoneNumber { get; set; }
        #endregion

        /// <summary>
        /// Emergency flag on job required for actions taken with relation to this job
        /// </summary>
        [XmlElement(ElementName = "isEmergency")] // new in version 2
        public bool isEmergency { get; set; }

        /// <summary>
        /// If parent marks task as request porter on booking screen
        /// and if job supports the request porter flag
        /// We need a request porter tag
        /// </summary>
        [XmlElement(ElementName = "allowRequestPorter")] // new in version 2
        public bool allowRequestPorter { get; set; }

        /// <summary>
        /// If porter was request as additional porter on IsEmergency job
        /// </summary>
        [XmlElement(ElementName = "isAdditionalPorter")] // new in version 2
        public bool isAdditionalPorter { get; set; }

        /// <summary>
        /// Required job equipment as string separated by commas
        /// </summary>
        [XmlElement(ElementName = "JobEquipment")]
        public string JobEquipment { get; set; }

        /// <summary>
        /// Gets or sets flag indicating job is placed on hold by porter, this requires to re-send and update job
        /// </summary>
        /// <value><c>true</c> if on hold; otherwise, <c>false</c>.</value>
        [XmlElement(ElementName = "onHold")]
        public bool OnHold { get; set; }

        /// <summary>
        /// When this job is selected manually
        /// </summary>
        [XmlElement(ElementName = "SelectedManually")]
        public bool SelectedManually { get; set; }

        /// <summary>
        /// Allow job on hold
        /// </summary>
        [XmlElement(ElementName = "allowOnHold")]
        public bool AllowOnHold { get; set; }

        /// <summary>
        /// We ask client whether job has an order at pick-up - specifically made for drug job pickup from pharmacy
        /// Otherwise this value is always false by default
        /// </summary>
        [XmlElement(ElementName = "hasOrder")]
        public bool HasOrder { get; set; }

        /// <summary>
        /// If order has been collected, this is asked at pick-up and delivery, if any of those is true we assume order is collected
        /// Mostly this is used on delivery to ask whether all items are delivered ok
        /// </summary>
        [XmlElement(ElementName = "orderCollected")]
        public bool OrderCollected { get; set; }
        [XmlElement(ElementName = "orderHasMissingItems")]
        public bool orderHasMissingItems { get; set; }

        /// <summary>
        /// If porter sets default postpone on missing item report
        /// This will be disabled the next time they open missing item report dialog - this is password protected
        /// </summary>
        [XmlElement(ElementName = "DefaultPostponeMissingItemsID")] // new in version 2
        public int DefaultPostponeMissingItemsID { get; set; }  // This is different to the JobPostponeReasonID used for other things
        /// <summary>
        /// Job DB record PK - Order Id for this job
        /// </summary>
        [XmlElement(ElementName = "OrderId")] // new in version 2
        public long OrderId { get; set; }

        /// <summary>
        /// To associate an RIS order number
        /// </summary>						// new in version 2
        [XmlElement(ElementName = "RisOrderNumber")]
        public long? RisOrderNumber { get; set; }

        /// <summary>
        /// Determines whether this is client side valid offline job
        /// </summary>
        /// <value><c>true</c> if this instance is offline job; otherwise, <c>false</c>.</value>
        [XmlElement(ElementName = "isOfflineJob")] // new in version 2
        public bool IsOfflineJob { get; set; }

        /// <summary>
        /// Gets or sets a flag on job indicating when porter pressed START
        /// This is used in determination whether to postpone job as we show ABORT button
        /// 
        /// NOTE: For a JobCategory of type Timed, this value can be "true" (i.e.
        ///       hidden from the user) but the job is NOT started!
        /// </summary>
        /// <value><c>true</c> if job started; otherwise, <c>false</c>.</value>
        [XmlElement(ElementName = "JobStarted")] // new in version 2
        public bool JobStarted { get; set; }

        /// <summary>
        /// Gets or sets an entry on job indicating when porter logged in to app and the first task is REJECTED
        /// This is just a warning in the messaging system
        /// </summary>
        [XmlElement(ElementName="TaskWarning")]
        public string TaskWarning { get; set; }

        /// <summary>
        /// The type of Porter Job - Porter/Ambulance/Scheduled etc.
        /// </summary>
        [XmlElement(ElementName = "JobCategory")] // new in version 2
        public string JobCategory { get; set; }

        /// <summary>
        /// This flag forces a handover.
        /// </summary>						// new in version 2
        [XmlElement(ElementName = "requiresHandoverOption")]
        public bool requiresHandoverOption { get; set; }

        /// <summary>
        /// Local to porter stacked job flag
        /// </summary>
        [XmlElement(ElementName = "IsStackedJob")] // new in version 2
        public bool IsStackedJob { get; set; }
        /// <summary>
        /// This property is NOT to be serialized, and only used by the web client
        /// </summary>
        [XmlIgnore]
        public bool StackedJobSelected { get; set; }

        /// <summary>
        /// Custom client server communication flag indicating the job is scheduled
        /// </summary>
        [XmlElement(ElementName = "isScheduled")] // new in version 2
        public bool IsScheduled { get; set; }

        #region Deprecated properties, to be removed when the 'old' scheduler is removed
        [XmlElement(ElementName = "customDetailsHeader")]
        public string CustomDetailsHeader { get; set; }
        [XmlElement(ElementName = "customDetailsText")]
        public string CustomDetailsText { get; set; }
        #endregion

        /// <summary>
        /// If the job requires comments when the job is completed
        /// </summary>
        [XmlElement(ElementName = "requirePorterJobCompletionComments")] // new in version 2
        public bool requirePorterJobCompletionComments { get; set; }

        /// <summary>
        /// We can't display the time + spent on a job until we have it!
        /// </summary>						// new in version 2
        [XmlElement(ElementName = "requirePorterJobTimeSpent")]
        public bool RequirePorterJobTimeSpent { get; set; }

        /// <summary>
        /// If the Job Category is Timed, and 
        /// Timed.STOP is pressed, we won't let the job 'click over' 
        /// until the timer's actual End Time has elapsed...
        /// </summary>		
        // new in version 2
        [XmlElement(ElementName = "allowJobComplete")]
        public bool AllowJobComplete { get; set; }

        /// <summary>
        /// Postal address of destination - we show this to the porter if the destination is out of facility - otherwise it's a physical address.
        /// </summary>
        [XmlElement(ElementName = "address")] // new in version 2
        public string address { get; set; }
        [XmlElement(ElementName = "NHS_Number")] // new in version 2
        public string NHS_Number { get; set; }

        /// <summary>
        /// String represented date of birth, unsure what format this is in? but 
        /// On the server it's named `date_birth`
        /// </summary>
        [XmlElement(ElementName = "date_birth")]    // new in version 2
        public string date_birth { get; set; }

        /// <summary>
        /// Rezolves datetime getting from string property date_birth. This
        /// object is not serialized in XML!
        /// </summary>
        [XmlIgnore]
        public DateTime? DT_Date_Of_Birth
        {
            // Same rules as DT_PatientReadyTime: null or empty gives null, unparseable text
            // throws, and any offset is dropped.
            get
            {
                if (!string.IsNullOrEmpty(date_birth))
                {
                    return DateTimeOffset.Parse(date_birth).DateTime;
                }
                return null;
            }
        }

        /// <summary>
        /// Indicates if the Job is for a Security Porter
        /// These jobs MUST have a non-security handover too
        /// But the job isn't compelte until the security handover 
        /// is signed.
        /// </summary>
        [XmlElement(ElementName = "isSecurity")]
        public bool isSecurity { get; set; }

        /// <summary>
        /// Read as the text of one element and kept as a string; nothing here parses its contents.
        /// </summary>
        [XmlElement(ElementName = "CheckListLocationsXML")] // new in version 2
        public string CheckListLocationsXML { get; set; }

        /// <summary>
        /// The checklist may or may not have been completed
        /// </summary>
        [XmlIgnore]
        public string CheckListLocationsConforms { get; set; }

        /// <summary>
        /// Set automatically on server - valid only for primary jobs
        /// This will cancel all health issues and IT equipment task within this parent job if this flag is true
        /// </summary>
        [XmlIgnore]
        private bool _primary = true;
        /// <summary>
        /// Defaults to true, so a record whose XML has no primary element counts as primary.
        /// </summary>
        [XmlElement(ElementName = "primary")] // new in version 2
        public bool primary
        {
            get
            {
                return _primary;
            }
            set
            {
                if (_primary != value)
                {
                    _primary = value;
                }
            }
        }

        #region New to version 2. ResponseTimes
        /// <summary>
        /// Nullable, so an absent element stays null instead of DateTime.MinValue.
        /// </summary>
        [XmlElement(ElementName = "ResponseTime1")]
        public DateTime? ResponseTime1 { get; set; }

        // new in version 2
        [XmlElement(ElementName = "ResponseTime2")]
        public DateTime? ResponseTime2 { get; set; }

        // new in version 2
        [XmlElement(ElementName = "ResponseEndTime")]
        public DateTime? ResponseEndTime { get; set; }

        // new in version 2
        [XmlElement(ElementName = "SpecialEquipment")]
        public string SpecialEquipment { get; set; }


        #endregion

        #endregion

        #region Actual client created objects

        /// <summary>
        /// Members in this region are XmlIgnore but not Ignore, so they stay in the local table yet
        /// are never read from or written to the XML.
        /// </summary>
        [XmlIgnore]
        public DateTime TaskActualStartTime { get; set; }

        /// <summary>
        /// On client set after job is completed
        /// Does not get serialized!!!
        /// </summary>
        [XmlIgnore]
        public string JobCompletionComments { get; set; }

        /// <summary>
        /// Client side flag to indicate there was a handover
        /// </summary>
        [XmlIgnore]
        public bool HandoverCompleted { get; set; }

        /// <summary>
        /// Client side entered comments for handover step!
        /// </summary>
        [XmlIgnore]
        public string HandoverComments { get; set; }

        /// <summary>
        /// Client sets the time stamp when sign off is performed!
        /// </summary>
        [XmlIgnore]
        public long SignOffTime { get; set; }

        /// <summary>
        /// Sign off name on client
        /// </summary>
        [XmlIgnore]
        public string TimeSheet { get; set; }

        /// <summary>
        /// Client for sign off image converted to base64 string
        /// </summary>
        [XmlIgnore]
        public string SignatureImage { get; set; }

        [XmlIgnore]
        public string ResponsiblePerson { get; set; }

        /// <summary>
        /// On client side if secondary signoff is performed
        /// Important for compatibility with existing web client and backend code
        /// (using existing object and pkUserId = ResponsibleUserId
        /// Will move when we get public API to V2
        /// </summary>
        [XmlIgnore]
        public long pkUserId { get; set; }

        /// <summary>
        /// Unused, always false!
        /// </summary>
        [XmlIgnore]
        public bool Rejected { get; set; }

        /// <summary>
        /// JSON list of the modifications made while the job was offline
        /// </summary>
        [XmlIgnore]
        public string Modifications { get; set; }

        [XmlIgnore]
        public long RejectReasonId { get; set; }

        /// <summary>
        /// Unused, always null...
        /// </summary>
        [XmlIgnore]
        public string CustomRejectReason { get; set; }

        [XmlIgnore]
        public long PostponeReasonId { get; set; }

        [XmlIgnore]
        public string PostponeComment { get; set; }

        /// <summary>
        /// Unused, always 0...
        /// </summary>
        [XmlIgnore]
        public long StartTaskDelayReasonId { get; set; }

        /// <summary>
        /// Unused, always 0...
        /// </summary>
        [XmlIgnore]
        public short StartTaskDelayMinutes { get; set; }

        #endregion

        /// <summary>
        /// Unused, always 0...
        /// </summary>
        [XmlIgnore]
        [Ignore]
        public int LastDueInStatus { get; set; }

        #region Javascript modifications list handling methods

        /// <summary>
        /// Adds or appends to current empty or default Javascript modification json entry
        /// Converts Modifications json to enum and appends to existing
        /// </summary>
        /// <param name="type">Type of modification enum</param>
        public void AppendModificationType(ModificationType type)
		{
			// Duplicates are skipped, so Modifications stays a JSON list holding each type at most
			// once, in the order first added.
			List<ModificationType> modificationsList = null;

			// Null or empty starts a fresh list; any other text is deserialized.
			if (HasModifications())
				modificationsList = SerializationHelper.Instance.DeserializeObjectJson<List<ModificationType>>(Modifications);
			else
                modificationsList = new List<ModificationType>();

            if (!modificationsList.Exists(x => x == type))
			    modificationsList.Add(type);

            // Written back even when nothing was added.
            Modifications = SerializationHelper.Instance.SerializeObjectJson(modificationsList);
		}

        /// <summary>
        /// Removes modification from list when porter is postponing or rejecting the task
        /// </summary>
        /// <param name="type">ModificationType enum</param>
        public void RemoveModificationType(ModificationType type)
        {
            List<ModificationType> modificationsList = null;

            // With nothing stored there is nothing to remove, and Modifications is left as it is.
            if (!HasModifications()) return;
                modificationsList = SerializationHelper.Instance.DeserializeObjectJson<List<ModificationType>>(Modifications);

            // RemoveAll drops every copy, though AppendModificationType never stores duplicates.
            modificationsList.RemoveAll(x => x == type);

            // An emptied list is stored as an empty string, not an empty JSON array, so
            // HasModifications then returns false.
            if (!modificationsList.Any())
            {
                Modifications = string.Empty;
                return;
            }

            Modifications = SerializationHelper.Instance.SerializeObjectJson(modificationsList);
        }

        /// <summary>
        /// Determines whether this instance hasModifictions.
        /// </summary>
        public bool HasModifications()
	    {
            // Only checks for text; an empty JSON array or unparseable text still counts as having
            // modifications.
            if (string.IsNullOrEmpty(Modifications)) return false;
		    return true;
	    }

        /// <summary>
        /// Gets a list of modifications as list of ModificationType.
        /// </summary>
        public List<ModificationType> GetModifications()
	    {
            // With nothing stored an empty list is returned, not null.
            var modificationsList = new List<ModificationType>();
            if (!string.IsNullOrEmpty(Modifications))
            {
                modificationsList = SerializationHelper.Instance.DeserializeObjectJson<List<ModificationType>>(Modifications);
            }
            else modificationsList = new List<ModificationType>();
            return modificationsList;
        }

        /// <summary>
        /// Indicates which type of modification was done while job was with porter
        /// offline
        /// </summary>
        public enum ModificationType
        {
            /// <summary>
            /// Values count up from 0 in declaration order: AcceptTaskAllocation is 0,
            /// RejectTaskAllocation 3 and TaskFinishedSecondarySignOff 22. Reordering or inserting
            /// shifts every later number, which would misread any stored list held as numbers.
            /// </summary>
            AcceptTaskAllocation,
            AcceptTaskAllocationWithDelay,
            AcceptStackedJob,

            RejectTaskAllocation,
            RejectStackedJobAllocation,

            TaskStarted,
            TaskStartedWithDelay,

            TaskFinished,
            TaskSecurityFinished,

            TaskArrived,

            TaskFinishedWithSignOff,
            TaskSecurityFinishedWithSignOff,

            PorterStatusChange,
            PorterLocationChange,

            CancelJob,
            CancelStackedJob,
            SelectedManually,

            RequestAdditionalPorter,
            DeallocatePorter,
            Postpone,

            SetJobOnHold,
            SetJobResume,
	        /// <summary>
	        /// Add new members after this one so earlier numbers stay the same.
	        /// </summary>
	        TaskFinishedSecondarySignOff,
        }
        #endregion

		/// <summary>
		/// Accepts optional job task status and sets this job to indicated status
		/// </summary>
		/// <param name="status">Job status id from enum</param>
		public void SetTaskStatus(JobStatus status)
		{
			// Stores the enum's number, so the status travels as the same long in the XML and the
			// table.
			fkTaskStatusId = (long) status;
		}

		/// <summary>
		/// Gets the name of the current job status as enum type
		/// </summary>
		/// <returns>The job status.</returns>
		public JobStatus GetJobStatus()
		{
			// Any number casts, so an id with no JobStatus member comes back as an unnamed value
			// rather than failing.
			return (JobStatus) fkTaskStatusId;
		}


	}
}
