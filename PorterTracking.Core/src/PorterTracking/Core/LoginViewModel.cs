/*
 * Backs the login screen: it checks credentials against locally stored porter users, records the
 * session and the user's status, and starts the webservice requests for configuration, users,
 * parts and the day's porter data. Those requests run through DM.mSynch, and the constructor
 * subscribes to its response notifications. Each response is checked against the active-call
 * counts and the error list, and when the tracked calls are done one of two finished events is
 * raised and IsBusy is cleared. The typical order is Login, then LoadSession or UpdateSession to
 * set DM.Session, then RequestPorterDataFromWebservice, which reads that session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PorterTracking.Core
{
    public class LoginViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Raised with IsBusy already reset when the porter data calls end with an empty error
        /// list; the events start with an empty delegate, so raising them with no subscribers does
        /// nothing.
        /// </summary>
        public event EventHandler PorterSynchroniseFinished = delegate { };
        public event EventHandler PorterSynchroniseFinishedWithErrors = delegate { };

        #endregion Fields

        #region Constructor

        public LoginViewModel()
        {
            // From here on, every response reported by SynchronisationHelper reaches this
            // instance's handler, whichever screen started the request.
            SynchronisationHelper.SynchResponseReceivedTriggered += SynchronisationHelper_SynchResponeReceivedTriggered;
        }

        #endregion Constructor

        #region Methods

        #region Event Triggers

        private void SynchronisationHelper_SynchResponeReceivedTriggered(SynchronisationHelper.ServiceName service)
        {
            // This is checked on every response, before the service filter. So once no calls are
            // active and errors exist, the error event fires even for services that are not
            // tracked below, and only here.
            if (!DM.mSynch.HasActiveCalls() && DM.mSynch.ErrorList.Any())
            {
                Trigger_PorterSynchroniseFinishedWithErrors();
                return;
            }

            // Only the two responses that make up the porter data request can go on to end the
            // busy state; other responses stop here.
            var shouldUpdateSync = (service == SynchronisationHelper.ServiceName.GetTasksForResourceForDay || service == SynchronisationHelper.ServiceName.GetDefaultLocationForPorter);

            if (!shouldUpdateSync)
            {
                return;
            }

            UpdateSynchStatus();
        }

        #endregion Event Triggers

        private void UpdateSynchStatus()
        {
            // Starts from the overall active-call check, and the loop below can only turn it on.
            // So the finished events fire only when no call is active and neither tracked service
            // has a positive count. For example, GetTasksForResourceForDay at 1 keeps the screen
            // busy, and both at 0 with no other calls lets it finish.
            var shouldHandle = DM.mSynch.HasActiveCalls();

            foreach (var item in DM.mSynch.ActiveWebserviceCalls)
            {
                // Entries stay in the dictionary at zero or below once their calls end, so they
                // are skipped rather than removed.
                if (item.Value <= 0)
                {
                    continue;
                }

                if (item.Key == SynchronisationHelper.ServiceName.GetTasksForResourceForDay || item.Key == SynchronisationHelper.ServiceName.GetDefaultLocationForPorter)
                {
                    shouldHandle = true;
                    break;
                }
            }

            // The error list decides which event fires. It is the list that ClearErrorList
            // replaced when the request started, so older failures do not count.
            if (!shouldHandle)
            {
                if (DM.mSynch.ErrorList.Any())
                {
                    Trigger_PorterSynchroniseFinishedWithErrors();
                }
                else
                {
                    Trigger_PorterSynchroniseFinished();
                }
            }
        }

        public string GetLastLoginUsername()
        {
            try
            {
                // Takes the session with the newest LastLogin, which UpdateSession sets, and looks
                // up its user. An empty string comes back when there are no sessions, the user is
                // gone or any exception is logged.
                var sessions = DM.GetItems<UserSession, long>();

                if (sessions.Any())
                {
                    var session = sessions.OrderByDescending(x => x.LastLogin).FirstOrDefault();

                    if (session != null)
                    {
                        var user = DM.GetItem<PorterUser, long>(session.pkUserId);

                        if (user != null)
                        {
                            return user.UserName;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggingHelper.Log(e, LoggingHelper.Type.Exception);
            }
            return string.Empty;
        }

        private void Trigger_PorterSynchroniseFinished()
        {
            IsBusy = false;

            if (PorterSynchroniseFinished != null)
            {
                PorterSynchroniseFinished(this, EventArgs.Empty);
            }
        }

        private void Trigger_PorterSynchroniseFinishedWithErrors()
        {
            IsBusy = false;

            if (PorterSynchroniseFinishedWithErrors != null)
            {
                PorterSynchroniseFinishedWithErrors(this, EventArgs.Empty);
            }
        }

        public List<CheckBox_ListItem> GetSettingsItems(Dictionary<string, string> lstIcons)
        {
            // Ids are not in display order: Sounds 0, Site Configuration 6, Logs 1, About 4,
            // Cancel 5. Callers select on pkItemId. lstIcons must hold the keys Sounds, AppLogs,
            // About and Cancel, plus Services when site configuration is shown, or the indexer
            // throws KeyNotFoundException.
            var lstSettings = new List<CheckBox_ListItem>();

            lstSettings.Add(new CheckBox_ListItem() { Title = "Sound Configurations", pkItemId = 0, Icon = lstIcons["Sounds"] });

            if (AppConfig.ShouldShowSiteConfiguration)
            {
                lstSettings.Add(new CheckBox_ListItem() { Title = "Site Configuration", pkItemId = 6, Icon = lstIcons["Services"] });
            }

            lstSettings.Add(new CheckBox_ListItem() { Title = "Application Logs", pkItemId = 1, Icon = lstIcons["AppLogs"] });
            lstSettings.Add(new CheckBox_ListItem() { Title = "About", pkItemId = 4, Icon = lstIcons["About"] });
            lstSettings.Add(new CheckBox_ListItem() { Title = "Cancel", pkItemId = 5, Icon = lstIcons["Cancel"] });

            return lstSettings;
        }

        public bool Login(string Username, string Password)
        {
            // Null or empty input in either field is rejected before any lookup.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
            {
                return false;
            }

            // The stored name is lower-cased and the typed name is lower-cased and trimmed, so "
            // Porter1 " matches "porter1". Trailing spaces in the stored name are not removed.
            var user = DM.GetSingleOrDefault<PorterUser, long>(x => x.UserName.ToLower() == Username.ToLower().Trim());

            if (user == null)
            {
                return false;
            }

            DM.EncodePassword(Password, user.PasswordSalt);
            // Both sides are Base64 strings decoded to bytes. A stored password that is not valid
            // Base64 makes Convert.FromBase64String throw FormatException, and nothing here
            // catches it.
            var enteredHash = Convert.FromBase64String(DM.EncodePassword(Password, user.PasswordSalt));
            var storedHash = Convert.FromBase64String(user.Password);
            // Byte arrays are reference types, so plain Equals would compare references.
            // StructuralEqualityComparer compares them element by element.
            if (StructuralComparisons.StructuralEqualityComparer.Equals(enteredHash, storedHash))
            {
                return true;
            }
            return false;
        }

        public void LoadSession(String Username, bool IsOnline)
        {
            var user = DM.GetSingleOrDefault<PorterUser, long>(x => x.UserName.ToLower() == Username.ToLower().Trim());

            if (user == null)
            {
                return;
            }

            // Sessions are stored under the user's id, so each user has at most one. A new one
            // gets the same value as both pkUserId and Id.
            var session = DM.GetItem<UserSession, long>(user.pkUserID);

            if (session == null)
            {
                session = new UserSession();
                session.pkUserId = user.pkUserID;
                session.Id = user.pkUserID;
            }

            // Every login sets the user to the status whose description is "available" in any
            // letter case.
            var statusId = DM.GetSingleOrDefault<PorterStatus, long>(x => x.description.ToLower() == "available").pkStatusId;
            var userStatus = DM.GetUserStatus(user.pkUserID);

            if (userStatus == null)
            {
                DM.SaveItem<UserStatus, long>(new UserStatus(user.pkUserID, statusId), new ItemSaveConfigs { ShouldLock = true }, true);
            }
            else
            {
                // The status held before login is kept as PreviousStatusId before it is replaced,
                // so a status changed in an earlier session is not lost.
                userStatus.PreviousStatusId = userStatus.StatusId;
                userStatus.StatusId = statusId;
                DM.SaveUserStatus(userStatus);
            }

            // DM.Session is set before the save, so code running on the same DataManager sees the
            // session right away. LastLogin is left unchanged here.
            DM.Session = session;
            DM.SaveItem<UserSession, long>(session, new ItemSaveConfigs { ShouldLock = true }, true);
        }

        public void UpdateSession(String Username, bool IsOnline)
        {
            var user = DM.GetSingleOrDefault<PorterUser, long>(x => x.UserName.ToLower() == Username.ToLower().Trim());

            if (user == null)
            {
                return;
            }

            // The in-memory session is preferred, and the stored one is read only when none is
            // loaded yet.
            var session = DM.Session != null ? DM.Session : DM.GetItem<UserSession, long>(user.pkUserID);

            if (session == null)
            {
                session = new UserSession();
                session.pkUserId = user.pkUserID;
                session.Id = user.pkUserID;
            }

            // This timestamp is what GetLastLoginUsername orders by, so the user saved here is
            // offered at the next start.
            session.LastLogin = DateTime.Now;

            DM.Session = session;
            DM.SaveItem<UserSession, long>(session, new ItemSaveConfigs { ShouldLock = true }, true);
        }

        public bool IsSessionValid(string Username)
        {
            var user = DM.GetSingleOrDefault<PorterUser, long>(x => x.UserName.ToLower() == Username.ToLower().Trim());

            if (user == null)
            {
                return false;
            }

            var session = DM.GetItem<UserSession, long>(user.pkUserID);

            if (session == null)
            {
                return false;
            }

            // Returns false when the user or their stored session is missing, and otherwise leaves
            // the decision to UserSession.IsValid.
            return session.IsValid();
        }

        public bool HasConfigData()
        {
            return DM.HasConfigData();
        }

        public void RequestInitDataFromWebservice()
        {
            // StartNew with an async lambda returns a task that wraps the inner task, and neither
            // is awaited. The method returns at once, and the work goes on in the background with
            // no result reported to the caller.
            Task.Factory.StartNew(async () =>
            {
                // Waits for the synchroniser to reach its opening stage, passing 5000 as the
                // limit. When it does not report success, nothing is requested and no event is
                // raised.
                var synchStarted = await DataManager.Instance.mSynch.AwaitForOpeningStage(5000);

                if (!synchStarted)
                {
                    return;
                }

                ClearErrorList();

                if (DM.HasConfigData())
                {
                    // With configuration already stored, only users are refreshed; without it,
                    // configuration comes first. RequestUsersFromWebservice waits for the opening
                    // stage again and clears the errors again on its own task.
                    RequestUsersFromWebservice();
                }
                else
                {
                    RequestInitialConfigDataFromWebservice();
                }
            });
        }

        public void RequestUsersFromWebservice(bool ShouldInvokeUsersWebservice = true)
        {
            Task.Factory.StartNew(async () =>
            {
                var synchStarted = await DataManager.Instance.mSynch.AwaitForOpeningStage(5000);

                if (!synchStarted)
                {
                    return;
                }

                ClearErrorList();

                if (AppConfig.AppFlags.HasFlag(AppConfig.PorterTrackingFlags.RequestParts))
                {
                    // The newest part by ModifiedClient shows how current the local parts are.
                    // With no parts stored, only the plain users call can run.
                    var latestPart = DM.GetItems<PartItem, long>().OrderByDescending(x => x.ModifiedClient).FirstOrDefault();

                    if (latestPart != null)
                    {
                        var timeDiff = DateTime.Now - latestPart.ModifiedClient;

                        // Math.Abs makes a timestamp 24 or more hours ahead of the clock count
                        // too. For example, a part modified 30 hours ago triggers the combined
                        // call, and one modified 10 hours ago falls through to the users call.
                        if (Math.Abs(timeDiff.TotalHours) >= 24)
                        {
                            // The combined call replaces the plain users call and returns first,
                            // so it runs even when ShouldInvokeUsersWebservice is false.
                            DM.mSynch.GetUsersAndRequestParts_Async(latestPart.ModifiedClient);

                            return;
                        }
                    }
                }

                if (ShouldInvokeUsersWebservice)
                {
                    DM.mSynch.GetUsers_Async();
                }
            });
        }

        public void RequestInitialConfigDataFromWebservice()
        {
            DM.mSynch.GetConfigData_Async();
        }

        public void RequestPorterDataFromWebservice()
        {
            // IsBusy goes true here and returns to false only through the finished triggers, once
            // both tracked porter data services have no positive count.
            IsBusy = true;

            // DM.Session must already be set by LoadSession or UpdateSession; a null session
            // throws NullReferenceException before any request is made.
            var resourceID = DM.Session.pkUserId;
            ClearErrorList();

            // The request always covers today's date, taken from the device clock with the time
            // removed.
            DM.mSynch.GetPorterData_Async(resourceID, DateTime.Now.Date, true);
        }

        private void ClearErrorList()
        {
            // Replaces the list instead of clearing it, so any code still holding the old list
            // keeps its entries.
            DM.mSynch.ErrorList = new List<Exception>();
        }

        public string GetConnectedToInfo()
        {
            // The raw enum names are the fallback, so any site or deploy value without a case is
            // shown under its enum name.
            var site = AppConfig.CurrentSite.ToString();
            var dep = AppConfig.CurrentDeploy.ToString();

            switch (AppConfig.CurrentSite)
            {
                case WebServicesConfig.DeploySite.LANRINIX:
                    site = "LANRINIX";
                    break;

                case WebServicesConfig.DeploySite.PorterDev:
                    site = "Renralia";
                    break;

                case WebServicesConfig.DeploySite.HelpDeskDemo:
                    site = "HelpDesk";
                    break;

                case WebServicesConfig.DeploySite.Wales:
                    site = "Wales";
                    break;

                case WebServicesConfig.DeploySite.SouthEvmetra:
                    site = "South Evmetra";
                    break;

                case WebServicesConfig.DeploySite.CountyDratevo:
                    site = "County Dratevo";
                    break;

                case WebServicesConfig.DeploySite.NorthJalberel:
                    site = "North Jalberel";
                    break;

                case WebServicesConfig.DeploySite.CYROLIO:
                    site = "CYROLIO";
                    break;

                case WebServicesConfig.DeploySite.Tortator:
                    site = "Tortator";
                    break;

                case WebServicesConfig.DeploySite.Brimedor:
                    site = "Brimedor";
                    break;

                case WebServicesConfig.DeploySite.ObmenexValnodex:
                    site = "Obmenex Valnodex";
                    break;

                case WebServicesConfig.DeploySite.ABFendaviaHall:
                    site = "Fendavia Hall";
                    break;

                case WebServicesConfig.DeploySite.ABRoyalBelvovia:
                    site = "Royal Belvovia";
                    break;

                case WebServicesConfig.DeploySite.Norvizo:
                    site = "Norvizo";
                    break;
                    
                case WebServicesConfig.DeploySite.ElriZo:
                    site = "North Zennevel";
                    break;

                case WebServicesConfig.DeploySite.Zallero:
                    site = "Zallero";
                    break;

                case WebServicesConfig.DeploySite.VelraRa:
                    site = "Dragon's Heart";
                    break;

                case WebServicesConfig.DeploySite.Highland:
                    site = "Highland";
                    break;

                case WebServicesConfig.DeploySite.DalnerenTormerex:
                    site = "Dalneren Tormerex";
                    break;

                case WebServicesConfig.DeploySite.Appstore:
                    site = "N/A";
                    break;
            }

            switch (AppConfig.CurrentDeploy)
            {
                case WebServicesConfig.Deploy.Custom:
                    // Custom leaves the deploy word empty, which gives a double space, for example
                    // "Connected To: Wales  Server".
                    dep = string.Empty;
                    break;

                // Several deploy values share one label, so the text alone does not show which of
                // them is in use.
                case WebServicesConfig.Deploy.Dev:
                case WebServicesConfig.Deploy.Dev2:
                    dep = "Dev";
                    break;

                case WebServicesConfig.Deploy.DevSec:
                    dep = "Training";
                    break;

                case WebServicesConfig.Deploy.Demo:
                    dep = "Demo";
                    break;

                case WebServicesConfig.Deploy.Pilot:
                    dep = "Pilot";
                    break;

                case WebServicesConfig.Deploy.Live:
                case WebServicesConfig.Deploy.LiveSec:
                case WebServicesConfig.Deploy.Live2:
                case WebServicesConfig.Deploy.Live4:
                case WebServicesConfig.Deploy.Live4Sec:
                case WebServicesConfig.Deploy.Live6Sec:
                case WebServicesConfig.Deploy.Live7Sec:
                case WebServicesConfig.Deploy.ZalleroInternalLive:
                case WebServicesConfig.Deploy.NorvizoInternalLive:
                    dep = "Live";
                    break;
            }

            return string.Format("Connected To: {0} {1} Server", site, dep);
        }

        #region user prefernces

        public void SavePickedNotificationSound(string toneUriString)
        {
            // Reads the current preferences, changes one tone and saves the whole record, so the
            // other tone is kept.
            var userPreferences = GetCurrentUserPreference();

            userPreferences.NotificationTone = toneUriString;

            SaveUserPreferences(userPreferences);
        }

        public void SavePickedAlertSound(string toneUriString)
        {
            var userPreferences = GetCurrentUserPreference();

            userPreferences.AlertTone = toneUriString;

            SaveUserPreferences(userPreferences);
        }

        public void SaveUserPreferences(UserPreferences preferences)
        {
            // The id is always forced to 1, so every save overwrites the same single preferences
            // record, whichever user is logged in.
            preferences.Id = 1;
            DM.SaveItem<UserPreferences, long>(preferences, new ItemSaveConfigs { ShouldLock = true }, true);
        }

        public UserPreferences GetCurrentUserPreference()
        {
            return DM.GetCurrentUserPreference();
        }

        #endregion       

        #endregion Methods
    }
}
