/*
 * Sets up the Android process at startup: it first picks the deploy site from managed app
 * restrictions, or else from a string kept in default shared preferences, then starts Firebase,
 * AppCenter, global exception reporting and SQLite, and registers platform services. The
 * preference helpers are static so the restriction step can use them during startup without an
 * instance.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Firebase;
using Java.Lang;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using PorterTracking.Core;
using System;
using System.Threading.Tasks;

namespace PorterTracking.Android
{
    #region Application Class

    [Application(Theme = "@style/AppTheme")]
    public class MainApplication : Application
    {
        /// <summary>
        /// The Android runtime uses this constructor to create the managed object for an existing
        /// Java peer.
        /// </summary>
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            base.OnCreate();
            // Runs before the other startup steps so CurrentSite and CurrentDeploy are set before
            // they run.
            ApplyMDMRestrictions();
            FirebaseApp.InitializeApp(this);
            
            AppConfig.Platform = AppConfig.MobilePlatform.Android;
            AppCenter.Start(AppConfig.HockeyAppKey, typeof(Analytics), typeof(Crashes));
            // Sends every unhandled exception and every unobserved task exception to DataManager
            // for reporting.
            AppDomain.CurrentDomain.UnhandledException += (o, e) => DataManager.Instance.ReportEvent((System.Exception)e.ExceptionObject);
            TaskScheduler.UnobservedTaskException += (o, e) => DataManager.Instance.ReportEvent(e.Exception);
            
            SQLitePCL.Batteries.Init();
	        // Serialized mode makes SQLite lock internally so a connection can be shared across
	        // threads.
	        var rc = SQLitePCL.raw.sqlite3_config( SQLitePCL.raw.SQLITE_CONFIG_SERIALIZED );
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
            // Registers a factory that builds GeneralMethods with this application as its context.
            ServiceContainer.Register<IGeneralMethods>(() => new GeneralMethods { AppContext = this });
        }

        public static void ApplyMDMRestrictions()
        {
            // Checked before the site is replaced below, so it reflects the site in effect before
            // restrictions are read.
            if (AppConfig.CurrentSite == WebServicesConfig.DeploySite.Appstore) 
            {
                AppConfig.ShouldShowSiteConfiguration = true;
            }
            var restrictionsManager = (RestrictionsManager)Application.Context.GetSystemService(Context.RestrictionsService);
            
            var appRestrictions = restrictionsManager.ApplicationRestrictions;

            // A managed restriction takes precedence over any site stored in preferences.
            if (appRestrictions != null && appRestrictions.ContainsKey("ACTIVE_SITE"))
            {
                var activeSite = appRestrictions.GetString("ACTIVE_SITE");

                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite(activeSite);
                AppConfig.CurrentDeploy = AppConfig.ConvertStringToDeploy(activeSite);
            }
            else
            {
                // Yields an empty string when nothing has been saved, which is passed to the
                // converters as is.
                var storedSite = GetStringFromPreference("ACTIVE_SITE");
                AppConfig.CurrentSite = AppConfig.ConvertStringToDeploySite(storedSite);
                AppConfig.CurrentDeploy = AppConfig.ConvertStringToDeploy(storedSite);
            }
        }

        public static void SaveStringToPreference(string Key, string TheValue)
        {
            try
            {
                var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
                var editor = preferences.Edit();
                editor.PutString(Key, TheValue);
                // Apply writes in the background; any exception here is logged, not rethrown.
                editor.Apply();
            }
            catch (System.Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
        }

        public static string GetStringFromPreference(string Key)
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            return preferences.GetString(Key, string.Empty);
        }
    }

    #endregion
}
