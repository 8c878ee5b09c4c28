/*
 * Holds the app-wide settings as static members and derives per-site behaviour from them.
 * CurrentSite picks the feature flag set that AppFlags rebuilds on every read, and for a few sites
 * on iOS that same read also rewrites CallContactNumber. For LANRINIX, and for both break
 * intervals, the result also depends on the logged-in user's hospital group, read through
 * DataManager's session, so values can change after login. Lookup failures are logged and the
 * defaults kept. The two string converters map a configuration key to a site and to a deploy,
 * falling back to the current values when a key is unknown.
 */
using PorterTracking.Core.Configurations;
using PorterTracking.Core.TimeSpanUtil;
using System;

namespace PorterTracking.Core
{
    public static class AppConfig
    {
        /// <summary>
        /// Selects which platform key HockeyAppKey returns and whether the iOS-only call number
        /// override in GetCurrentBuildFlags applies.
        /// </summary>
        public enum MobilePlatform
        {
            iOS,
            Android
        };

        /// <summary>
        /// Members are compared with the user's fkHospitalGroupId after an int cast, so the numbers
        /// matter, not the declaration order; Daldetor_Beds is 4 although it is listed last.
        /// </summary>
        public enum HospitalIdName
        {
            TALVATRA = 3,
            DRADAVEX = 5,
            Daldetor_Beds = 4
        }

        /// <summary>
        /// Each member is a distinct power of two, so sets combine with | and are tested bitwise;
        /// the default set SkipArriveStep | ResetBreaksWithDuration | AutostartAppOnBoot is 1 + 8 +
        /// 16 = 25. A new member needs the next free bit, 131072, or it will overlap an existing
        /// flag.
        /// </summary>
        [Flags]
        public enum PorterTrackingFlags
        {
            /// <summary>
            /// Skip the "arrive" step (as used by LANRINIX)
            /// </summary>
            SkipArriveStep = 1,
            /// <summary>
            /// Only the Brimedor branch of GetCurrentBuildFlags adds this bit.
            /// </summary>
            SkipStartStep = 2,
            UseStatusChangeFromOffline = 4,
            ResetBreaksWithDuration = 8,
            AutostartAppOnBoot = 16,
            ReturnHomeInsteadZoneSelection = 32,
            /// <summary>
            /// Only the ABZalvoVan, ABFenreVo and VelsaVel branch adds this bit.
            /// </summary>
            DisableSoundConfigs = 64,
            EnableResourceAddRemoveButtons = 128,
            AddPostpone = 256,
            SendDeviceName = 512,
            UseConcurrentTasks = 1024,
            /// <summary>
            /// LimitMealBreaks and UpdateUserLoginOnResume are added only by the HelpDeskDemo
            /// branch.
            /// </summary>
            LimitMealBreaks = 2048,
            AllowManualTaskSelectionOnAllocation = 4096,
            RequestParts = 8192,
            UsePorterMessages = 16384,
            DisablePorterStatusChange = 32768,
            UpdateUserLoginOnResume = 65536
        }


        public const string CurrentPackageName = "com.renralia.portertracking";
        /// <summary>
        /// These three fields are set to false on every read of AppFlags, so the initial true of
        /// SilentAlarmSound holds only until the first flag lookup.
        /// </summary>
        public static bool SimulateOffline = false;
        public static bool SilentAlarmSound = true;
        public static bool SkipSessionExpiryCheck = false;

        /// <summary>
        /// Starts as Android with the Dev deploy and the Appstore site. CurrentDeploy and
        /// CurrentSite are also what the two Convert methods return for an unknown key, so whatever
        /// they hold at call time becomes the fallback.
        /// </summary>
        public static MobilePlatform Platform = MobilePlatform.Android;
        public static WebServicesConfig.Deploy CurrentDeploy = WebServicesConfig.Deploy.Dev;
        public static WebServicesConfig.DeploySite CurrentSite = WebServicesConfig.DeploySite.Appstore;

        /// <summary>
        /// The name of the mobile database
        /// </summary>
        public static string DatabaseName = "PorterTracking.db3";

        /// <summary>
        /// The required DB certificate (DB field) version
        /// </summary>
        public static double DBVersion = 2;

        /// <summary>
        /// The interval where the network status checking is done. 
        /// Network status check, network strength check, system network, system ping
        /// </summary>
        public static double NetworkStatusUpdateInterval = 5000; //5 seconds

        /// <summary>
        /// The time in ms having the fake web service simulate when taking longer to return data
        /// </summary>
        public static int FakeServiceDelayTime = 1000;

        /// <summary>
        /// Should the confirmation popup (when logging off) as well as the refresh taps runs each certain time. 
        /// The refresh taps intervall will have to be made variable and using this setting.
        /// It is also possible to disable this check all together if we like.
        /// </summary>
        public static int OfflineLoginMaxMinutes = 60;

        /// <summary>
        /// Built by passing 3 to the minutes converter, matching the millisecond unit of the
        /// literal intervals here.
        /// </summary>
        public static double AutoSynchInterval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(3);

        /// <summary>
        /// Built by passing 1 to the seconds converter, for the same millisecond unit.
        /// </summary>
        public static double VibrateInterval = TimeSpanUtil.TimeSpanUtil.ConvertSecondsToMilliseconds(1);

        /// <summary>
        /// Held as an int in milliseconds, unlike the double intervals above.
        /// </summary>
        public static int RefreshTapsInterval = 30000; //30 sec.

        /// <summary>
        /// Default call prefix. GetCurrentBuildFlags replaces it with a tel: number for QualeNo,
        /// PorterDev and HelpDeskDemo on iOS, and no code here sets it back, so the replacement
        /// stays for the rest of the process even if CurrentSite later changes.
        /// </summary>
        public static string CallContactNumber = "telprompt";

        /// <summary>
        /// Recomputed on every read rather than cached. Each call reruns the site checks, may query
        /// the database for LANRINIX, resets the three debug fields and may rewrite
        /// CallContactNumber, so reading it once into a local avoids repeated work.
        /// </summary>
        public static PorterTrackingFlags AppFlags
        {
            get { return GetCurrentBuildFlags(); }
        }

        /// <summary>
        /// Delegates to WebServicesConfig.Instance on each read, so the URI follows that object's
        /// current state instead of a value captured here.
        /// </summary>
        public static string ServicesURI
        {
            get
            {
                return WebServicesConfig.Instance.GetWebserviceURI();
            }
        }

        /// <summary>
        /// Milliseconds, recomputed on each read from the current session user, so before login it
        /// gives the default.
        /// </summary>
        public static double AutoDisableMealBreakInterval
        {
            get
            {
                return GetMealBreakInterval();
            }
        }

        /// <summary>
        /// Milliseconds, recomputed on each read; the result depends on both CurrentSite and the
        /// session user.
        /// </summary>
        public static double AutoDisableComfortBreakInterval
        {
            get
            {
                return GetComfortBreakInterval();
            }
        }

        /// <summary>
        /// Returns a constant 20 on every read. Its unit is not set here, while the Synch_Timeout
        /// value is marked as seconds.
        /// </summary>
        public static short OP_Timeout
        {
            get
            {
                return 20;
            }
        }

        public static short HTTP_Timeout
        {
            get
            {
                return 20;
            }
        }

        public static short Synch_Timeout
        {
            get
            {
                return 3; //3 sec.
            }
        }

        /// <summary>
        /// Any platform other than iOS, which here can only be Android, takes the Android key.
        /// </summary>
        public static string HockeyAppKey
        {
            get
            {
                if (Platform == MobilePlatform.iOS)
                    return HockeyAppKeys.GetCurrentHockeyKeyiOS();
                else
                    return HockeyAppKeys.GetCurrentHockeyKeyAndroid();
            }
        }

        /// <summary>
        /// An auto-property with no initializer, so it stays false until a caller sets it.
        /// </summary>
        public static bool ShouldShowSiteConfiguration { get; set; }

        /// <summary>
        /// Starts from the default set of 25 and lets the first matching site branch replace it
        /// wholesale. Each branch must therefore list every flag it needs, including the three
        /// shared ones. Sites with no branch, such as the default Appstore, keep 25.
        /// </summary>
        static PorterTrackingFlags GetCurrentBuildFlags()
        {
            //Set defaults
            PorterTrackingFlags flags = PorterTrackingFlags.SkipArriveStep
                | PorterTrackingFlags.ResetBreaksWithDuration
                | PorterTrackingFlags.AutostartAppOnBoot;

            // For LANRINIX the set also depends on the logged-in user's hospital group, so the
            // answer differs before and after login.
            if (CurrentSite == WebServicesConfig.DeploySite.LANRINIX)
            {
                // The LANRINIX base set is 1 + 4 + 8 + 16 = 29. It is assigned before the user
                // lookup so that any failure inside the try still returns it.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.UseStatusChangeFromOffline
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot;

                //need to check users hospital group to determine if shift only or different flags to be set
                try
                {
                    // Session and GetItem are read through the shared DataManager, and an
                    // exception from either is caught below instead of reaching the caller of
                    // AppFlags.
                    var db = DataManager.Instance;
                    // With no session or a user id of zero or below, the LANRINIX base set is
                    // returned unchanged.
                    if (db.Session != null && db.Session.pkUserId > 0)
                    {
                        var user = db.GetItem<PorterUser, long>(db.Session.pkUserId);
                        // If the user row is missing, the member access throws; the catch below
                        // logs it and the LANRINIX base set is kept.
                        if (user.fkHospitalGroupId == (int)HospitalIdName.DRADAVEX || user.fkHospitalGroupId == (int)HospitalIdName.Daldetor_Beds)
                        {
                            // DRADAVEX (5) and Daldetor_Beds (4) users also get UseConcurrentTasks
                            // and AllowManualTaskSelectionOnAllocation: 29 + 1024 + 4096 = 5149.
                            // TALVATRA (3) and other groups keep 29.
                            flags = PorterTrackingFlags.SkipArriveStep
                                                | PorterTrackingFlags.UseStatusChangeFromOffline
                                                | PorterTrackingFlags.ResetBreaksWithDuration
                                                | PorterTrackingFlags.AutostartAppOnBoot
                                                | PorterTrackingFlags.UseConcurrentTasks
                                                | PorterTrackingFlags.AllowManualTaskSelectionOnAllocation;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged as an Exception, which also reports it through DataManager. Control
                    // then continues to the field resets and returns the flags set before the
                    // failure.
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                }
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.GalveLin)
            {
                // Adds ReturnHomeInsteadZoneSelection to the shared three: 25 + 32 = 57.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.Weldelor)
            {
                // 25 + 32 + 128 + 16384 = 16569, the same set that Norvizo gets.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.UsePorterMessages
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.QualeNo)
            {
                // 25 + 128 + 512 = 665.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.SendDeviceName
                    ;

                // Android on this site keeps the default CallContactNumber; only iOS gets the tel:
                // number.
                if (Platform == MobilePlatform.iOS)
                    CallContactNumber = "tel:01632960000";
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.Zallero)
            {
                // 25 + 128 + 1024 + 16384 = 17561.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.UseConcurrentTasks
                    | PorterTrackingFlags.UsePorterMessages
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.VelraRa)
            {
                // 25 + 128 + 16384 = 16537.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.UsePorterMessages
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.PorterDev)
            {
                // 25 + 128 + 512 + 4096 = 4761, with the same iOS call number override as QualeNo.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.SendDeviceName
                    | PorterTrackingFlags.AllowManualTaskSelectionOnAllocation
                    ;
                if (Platform == MobilePlatform.iOS)
                    CallContactNumber = "tel:01632960000";
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.HelpDeskDemo)
            {
                // 25 + 128 + 512 + 1024 + 4096 + 2048 + 65536 = 73369, the largest set chosen
                // here.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.SendDeviceName
                    | PorterTrackingFlags.UseConcurrentTasks
                    | PorterTrackingFlags.AllowManualTaskSelectionOnAllocation
                    | PorterTrackingFlags.LimitMealBreaks
                    | PorterTrackingFlags.UpdateUserLoginOnResume
                    ;
                if (Platform == MobilePlatform.iOS)
                    CallContactNumber = "tel:01632960000";
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.Brimedor)
            {
                // 1 + 2 + 8 + 16 + 32 + 128 = 187; this is the only set that skips both the arrive
                // and the start steps.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.SkipStartStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.DalraRen)
            {
                // Listed explicitly but equal to the default, 25.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.ElriZo)
            {
                // 1 + 4 + 8 + 16 + 256 + 1024 + 8192 + 16384 = 25885. This is the only set with
                // AddPostpone and RequestParts, and the only one besides LANRINIX with
                // UseStatusChangeFromOffline.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.UseStatusChangeFromOffline
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.AddPostpone
                    | PorterTrackingFlags.UseConcurrentTasks
                    | PorterTrackingFlags.RequestParts
                    | PorterTrackingFlags.UsePorterMessages
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.Norvizo)
            {
                // 16569, identical to Weldelor.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    | PorterTrackingFlags.UsePorterMessages
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.ABZalvoVan
                || CurrentSite == WebServicesConfig.DeploySite.ABFenreVo
                || CurrentSite == WebServicesConfig.DeploySite.VelsaVel)
            {
                // All three sites share 25 + 32 + 64 + 128 = 249.
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection
                    | PorterTrackingFlags.DisableSoundConfigs
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    ;
            }
            else if (CurrentSite == WebServicesConfig.DeploySite.Highland)
            {
                // 185, which differs from the 249 of the ABZalvoVan group only by lacking
                // DisableSoundConfigs (64).
                flags = PorterTrackingFlags.SkipArriveStep
                    | PorterTrackingFlags.ResetBreaksWithDuration
                    | PorterTrackingFlags.AutostartAppOnBoot
                    | PorterTrackingFlags.ReturnHomeInsteadZoneSelection
                    | PorterTrackingFlags.EnableResourceAddRemoveButtons
                    ;
            }

            //Test webservice "faulty" when needed
            SimulateOffline = false;

            // Runs after whichever branch matched, on every call, so setting any of these three
            // fields to true elsewhere lasts only until the next AppFlags read.
            SilentAlarmSound = false;

            SkipSessionExpiryCheck = false;

            return flags;
        }

        /// <summary>
        /// Returns milliseconds: 30 minutes is 1,800,000 ms by default, and users in the TALVATRA
        /// group get 60 minutes, 3,600,000 ms.
        /// </summary>
        static double GetMealBreakInterval()
        {
            //Set defaults
            var interval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(30); 

            //need to check users hospital group to determine if different interval required
            try
            {
                // Uses the same session guard as the LANRINIX flag lookup. No session, or a user
                // id of zero or below, leaves 30 minutes. A missing user row throws on the member
                // access, is caught below and also leaves the default.
                var db = DataManager.Instance;
                if (db.Session != null && db.Session.pkUserId > 0)
                {
                    var user = db.GetItem<PorterUser, long>(db.Session.pkUserId);
                    // Only TALVATRA (3) changes the result; every other group keeps the 30-minute
                    // default.
                    if (user.fkHospitalGroupId == (int)HospitalIdName.TALVATRA)
                        interval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(60);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return interval;
        }

        /// <summary>
        /// Returns milliseconds, 10 minutes (600,000 ms) by default. Highland gets 15 minutes
        /// (900,000 ms), and a TALVATRA user gets 15 minutes on any site; the user check comes after
        /// the site check, so it wins.
        /// </summary>
        static double GetComfortBreakInterval()
        {
            //Set defaults
            var interval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(10); 

            // Highland's 15 minutes is set first. The user check below can only set 15 again, so
            // it never lowers this value.
            if (CurrentSite == WebServicesConfig.DeploySite.Highland)
                interval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(15);

            //need to check users hospital group to determine if different interval required
            try
            {
                // A failed lookup here keeps whatever the site check chose: 15 minutes for
                // Highland and 10 otherwise.
                var db = DataManager.Instance;
                if (db.Session != null && db.Session.pkUserId > 0)
                {
                    var user = db.GetItem<PorterUser, long>(db.Session.pkUserId);
                    if (user.fkHospitalGroupId == (int)HospitalIdName.TALVATRA)
                        interval = TimeSpanUtil.TimeSpanUtil.ConvertMinutesToMilliseconds(15);
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return interval;
        }

        /// <summary>
        /// An unknown key, including null, which matches no case, returns the current CurrentSite.
        /// The call therefore never throws, but it also cannot signal a bad key.
        /// </summary>
        public static WebServicesConfig.DeploySite ConvertStringToDeploySite(string keyValue)
        {
            var site = AppConfig.CurrentSite;
            switch (keyValue)
            {
                // Keys are case-sensitive and must match exactly. Some differ from the enum name,
                // for example "Highlands" maps to Highland and "ElriZos" to ElriZo.
                case "LANRINIX":
                    site = WebServicesConfig.DeploySite.LANRINIX;
                    break;
                case "Wales":
                    site = WebServicesConfig.DeploySite.Wales;
                    break;
                case "CYROLIO":
                    site = WebServicesConfig.DeploySite.CYROLIO;
                    break;
                case "DalraRen":
                    site = WebServicesConfig.DeploySite.DalraRen;
                    break;
                case "AlteBex":
                    site = WebServicesConfig.DeploySite.AlteBex;
                    break;
                case "QualeNo":
                    site = WebServicesConfig.DeploySite.QualeNo;
                    break;
                // Both keys map to the Tortator site, and ConvertStringToDeploy maps both of them
                // to Live2.
                case "Gartenex":
                case "Tortator":
                    site = WebServicesConfig.DeploySite.Tortator;
                    break;
                case "ABZalvoVan":
                    site = WebServicesConfig.DeploySite.ABZalvoVan;
                    break;
                case "ABFenreVo":
                    site = WebServicesConfig.DeploySite.ABFenreVo;
                    break;
                case "VelsaVel":
                    site = WebServicesConfig.DeploySite.VelsaVel;
                    break;
                case "Appstore":
                    site = WebServicesConfig.DeploySite.Appstore;
                    break;
                case "PorterDev":
                    site = WebServicesConfig.DeploySite.PorterDev;
                    break;
                case "Norvizo":
                    site = WebServicesConfig.DeploySite.Norvizo;
                    break;
                case "Zallero":
                    site = WebServicesConfig.DeploySite.Zallero;
                    break;
                case "Highlands":
                    site = WebServicesConfig.DeploySite.Highland;
                    break;
                case "HelpDeskDemo":
                    site = WebServicesConfig.DeploySite.HelpDeskDemo;
                    break;
                case "VelraRa":
                    site = WebServicesConfig.DeploySite.VelraRa;
                    break;
                case "ElriZos":
                    site = WebServicesConfig.DeploySite.ElriZo;
                    break;
                case "Weldelor":
                    site = WebServicesConfig.DeploySite.Weldelor;
                    break;
                // The key OCS_DEV maps to the OCS site here, while the deploy converter maps the
                // same key to DevSec.
                case "OCS_DEV":
                    site = WebServicesConfig.DeploySite.OCS;
                    break;
                case "Brimedor":
                    site = WebServicesConfig.DeploySite.Brimedor;
                    break;
                case "GalveLin":
                    site = WebServicesConfig.DeploySite.GalveLin;
                    break;
            }

            return site;
        }

        /// <summary>
        /// Accepts both site keys, which pick that site's deploy, and deploy names; an unknown key
        /// returns CurrentDeploy. The site keys mirror those in ConvertStringToDeploySite, so a new
        /// site key needs an entry in both switches for a key to resolve to a matching site and
        /// deploy.
        /// </summary>
        public static WebServicesConfig.Deploy ConvertStringToDeploy(string keyValue)
        {
            var deploy = AppConfig.CurrentDeploy;
            switch (keyValue)
            {
                case "LANRINIX":
                    deploy = WebServicesConfig.Deploy.Live2;
                    break;
                case "Wales":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "CYROLIO":
                    deploy = WebServicesConfig.Deploy.Dev2;
                    break;
                case "DalraRen":
                    deploy = WebServicesConfig.Deploy.Dev2;
                    break;
                case "AlteBex":
                    deploy = WebServicesConfig.Deploy.Dev2;
                    break;
                case "QualeNo":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "Gartenex":
                case "Tortator":
                    deploy = WebServicesConfig.Deploy.Live2; // NB: Tortator is now 'Live' (changed in Jan 2016)
                    break;
                case "ABZalvoVan":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "ABFenreVo":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "VelsaVel":
                    deploy = WebServicesConfig.Deploy.Live4Sec;
                    break;
                // Appstore resolves to Custom, the same deploy that the Custom key gives.
                case "Appstore":
                    deploy = WebServicesConfig.Deploy.Custom;
                    break;
                case "PorterDev":
                    deploy = WebServicesConfig.Deploy.Dev;
                    break;
                case "HelpDeskDemo":
                    deploy = WebServicesConfig.Deploy.Dev;
                    break;
                case "Norvizo":
                    deploy = WebServicesConfig.Deploy.NorvizoInternalLive;
                    break;
                case "Zallero":
                    deploy = WebServicesConfig.Deploy.ZalleroInternalLive;
                    break;
                case "VelraRa":
                    deploy = WebServicesConfig.Deploy.LiveSec;
                    break;
                case "ElriZos":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "Highlands":
                    deploy = WebServicesConfig.Deploy.Live6Sec;
                    break;
                case "Weldelor":
                    deploy = WebServicesConfig.Deploy.Live7Sec;
                    break;
                case "OCS_DEV":
                    deploy = WebServicesConfig.Deploy.DevSec;
                    break;
                case "Brimedor":
                    deploy = WebServicesConfig.Deploy.Live4Sec;
                    break;
                case "GalveLin":
                    deploy = WebServicesConfig.Deploy.Live7Sec;
                    break;
                // Plain deploy-name keys start here. Live6 and Live7 resolve to Live6Sec and
                // Live7Sec, while Live and LiveSec each have their own key.
                case "Live2":
                    deploy = WebServicesConfig.Deploy.Live2;
                    break;
                case "Live4":
                    deploy = WebServicesConfig.Deploy.Live4;
                    break;
                case "Live6":
                    deploy = WebServicesConfig.Deploy.Live6Sec;
                    break;
                case "Live7":
                    deploy = WebServicesConfig.Deploy.Live7Sec;
                    break;
                case "Live":
                    deploy = WebServicesConfig.Deploy.Live;
                    break;
                case "LiveSec":
                    deploy = WebServicesConfig.Deploy.LiveSec;
                    break;
                case "Pilot":
                    deploy = WebServicesConfig.Deploy.Pilot;
                    break;
                case "Dev2":
                    deploy = WebServicesConfig.Deploy.Dev2;
                    break;
                case "Dev":
                    deploy = WebServicesConfig.Deploy.Dev;
                    break;
                case "DevSec":
                    deploy = WebServicesConfig.Deploy.DevSec;
                    break;
                case "Custom":
                    deploy = WebServicesConfig.Deploy.Custom;
                    break;
            }

            return deploy;
        }
    }
}
