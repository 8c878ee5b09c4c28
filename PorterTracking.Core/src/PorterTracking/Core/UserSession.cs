using System;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace PorterTracking.Core
{
    using SQLite;

    /// <summary>
    /// It allows to save user in the database.
    /// It also retains the last login time and current location.
    /// </summary>
    public class UserSession : EntityBase<long>
    {
        private long pkuserId;
        private DateTime lastLogin;
        /// <summary>
        /// -1 until a location is assigned, so a new session starts with no location.
        /// </summary>
        private long currentLocation = -1;

	    [Ignore]
	    public override long Id
	    {
		    get { return pkUserId; } 
		    set
		    {
				// Writes base.Id here, and pkUserId's setter writes it again only when the value
				// differs, keeping both equal.
				base.Id = value;
				pkUserId = value;			    
		    }
	    }

        /// <summary>
        /// Authenticated user primary id
        /// </summary>
        /// <value>The User id.</value>
        public long pkUserId
        {
			get { return pkuserId; }
	        set
	        {
		        if (pkuserId != value)
		        {
		            pkuserId = value;
                    base.Id = value;
                    OnPropertyChanged("pkUserId");
		        }
	        }
        }
        
        /// <summary>
        /// Last successful online or offline login.
        /// In case of offline login this is used to verify the login period
        /// </summary>
        /// <value>The last login.</value>
        public DateTime LastLogin
        {
			get { return lastLogin; }
	        set
	        {
		        if (lastLogin != value)
		        {
                    lastLogin = value;
                    OnPropertyChanged("LastLogin");
		        }
	        }
        }

        /// <summary>
        /// Gets or sets the current location of the porter.
        /// </summary>
        /// <value>The current location.</value>
        public long CurrentLocation
        {          
			get { return currentLocation; } 
            set
            {
				if (currentLocation != value)
				{
				    currentLocation = value;
                    OnPropertyChanged("CurrentLocation");
				}
            }
        }
		
        /// <summary>
        /// Determines whether this instance is valid in the client.
        /// Does not replace server side validation of user credentials.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // An Id of 0 means no user and fails even when SkipSessionExpiryCheck is set.
            if (pkUserId == 0) return false;
            // Valid while less than OfflineLoginMaxMinutes have passed since lastLogin in local
            // time: with 60, a login 59 minutes ago passes and one 60 minutes ago fails. A session
            // never logged in keeps DateTime.MinValue and fails unless the check is skipped; a
            // future lastLogin gives a negative span and passes.
            if ((DateTime.Now - lastLogin).TotalMinutes < AppConfig.OfflineLoginMaxMinutes || AppConfig.SkipSessionExpiryCheck) return true;
            return false;
        }
    }

}
