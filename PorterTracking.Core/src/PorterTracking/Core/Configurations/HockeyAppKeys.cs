/*
 * Picks the crash-reporting app key for the current deployment site, with one lookup for Android
 * and one for iOS. Each lookup reads AppConfig.CurrentSite, starts from that platform's Dev key
 * and replaces it in the first matching branch of an if/else chain, so any site without a branch
 * gets the Dev key. The keys are public static fields that are not readonly, so any code can
 * reassign them, and the lookups return whatever value a field holds at the time of the call.
 */
namespace PorterTracking.Core.Configurations
{
    public static class HockeyAppKeys
    {
        /// <summary>
        /// Android keys. The HockeyApp and AppCenter name prefixes make no difference to how a key
        /// is used, because the same lookup method returns both kinds.
        /// </summary>
        public static string HockeyAppKeyAndroid_Dev = "<ANDROID_APP_KEY_DEV>";
        public static string HockeyAppKeyAndroid_DalraRen = "<ANDROID_APP_KEY_SITE_1>";
        public static string HockeyAppKeyAndroid_GarverelLANRINIX = "<ANDROID_APP_KEY_SITE_2>";
        public static string HockeyAppKeyAndroid_Brimedor = "<ANDROID_APP_KEY_SITE_3>";
        public static string AppCenterAppKeyAndroid_VelsaVel = "<ANDROID_APP_KEY_SITE_4>";
        public static string AppCenterAppKeyAndroid_Norvizo = "<ANDROID_APP_KEY_SITE_5>";
        public static string AppCenterAppKeyAndroid_ElriZo = "<ANDROID_APP_KEY_SITE_6>";
        public static string AppCenterAppKeyAndroid_Zallero = "<ANDROID_APP_KEY_SITE_7>";
        public static string AppCenterAppKeyAndroid_Highlands = "<ANDROID_APP_KEY_SITE_8>";
        public static string AppCenterAppKeyAndroid_VelraRa = "<ANDROID_APP_KEY_SITE_9>";
        public static string AppCenterAppKeyAndroid_Weldelor = "<ANDROID_APP_KEY_SITE_10>";
        public static string AppCenterAppKeyAndroid_MIVENIX = "<ANDROID_APP_KEY_SITE_11>";
        public static string AppCenterAppKeyAndroid_GalveLin = "<ANDROID_APP_KEY_SITE_12>";
        
        /// <summary>
        /// The iOS list is shorter than the Android one: besides Dev, only five sites have their
        /// own iOS key.
        /// </summary>
        public static string HockeyAppKeyiOS_Dev = "<IOS_APP_KEY_DEV>";
        public static string AppCenterAppKeyiOS_QualeNo = "<IOS_APP_KEY_SITE_1>";
        public static string AppCenterAppKeyiOS_Norvizo = "<IOS_APP_KEY_SITE_2>";
        public static string AppCenterAppKeyiOS_VelsaVel = "<IOS_APP_KEY_SITE_3>";
        public static string AppCenterAppKeyiOS_Weldelor = "<IOS_APP_KEY_SITE_4>";
        public static string AppCenterAppKeyiOS_GalveLin = "<IOS_APP_KEY_SITE_5>";

        /// <summary>
        /// Compares the site against each DeploySite value in turn, and the first match wins. For
        /// example, Highland returns AppCenterAppKeyAndroid_Highlands, and ABFenreVo matches the
        /// VelsaVel group branch.
        /// </summary>
        public static string GetCurrentHockeyKeyAndroid()
        {
            // The site is read once, so every comparison in the chain tests the same value.
            var site = AppConfig.CurrentSite;
            // This default is what gets returned when no branch below matches.
            string retkey = HockeyAppKeyAndroid_Dev;
            // ABZalvoVan and ABFenreVo have no keys of their own and use the VelsaVel key, on
            // Android and on iOS.
            if (site == WebServicesConfig.DeploySite.DalraRen)
            { retkey = HockeyAppKeyAndroid_DalraRen; }
            else if (site == WebServicesConfig.DeploySite.LANRINIX)
            { retkey = HockeyAppKeyAndroid_GarverelLANRINIX; }
            else if (site == WebServicesConfig.DeploySite.Brimedor)
            { retkey = HockeyAppKeyAndroid_Brimedor; }
            else if (site == WebServicesConfig.DeploySite.VelsaVel || 
                site == WebServicesConfig.DeploySite.ABZalvoVan || 
                site == WebServicesConfig.DeploySite.ABFenreVo)
            { retkey = AppCenterAppKeyAndroid_VelsaVel; }
            else if (site == WebServicesConfig.DeploySite.Norvizo)
            { retkey = AppCenterAppKeyAndroid_Norvizo; }
            else if (site == WebServicesConfig.DeploySite.ElriZo)
            { retkey = AppCenterAppKeyAndroid_ElriZo; }
            else if (site == WebServicesConfig.DeploySite.Highland)
            { retkey = AppCenterAppKeyAndroid_Highlands; }
            else if (site == WebServicesConfig.DeploySite.Zallero)
            { retkey = AppCenterAppKeyAndroid_Zallero; }
            else if (site == WebServicesConfig.DeploySite.VelraRa)
            { retkey = AppCenterAppKeyAndroid_VelraRa; }
            else if (site == WebServicesConfig.DeploySite.Weldelor)
            { retkey = AppCenterAppKeyAndroid_Weldelor; }
            else if (site == WebServicesConfig.DeploySite.MIVENIX)
            { retkey = AppCenterAppKeyAndroid_MIVENIX; }
            else if (site == WebServicesConfig.DeploySite.GalveLin)
            { retkey = AppCenterAppKeyAndroid_GalveLin; }
            // Android has no QualeNo branch, so QualeNo gets the Android Dev key.
            return retkey;
        }

        /// <summary>
        /// iOS branches cover only QualeNo, Norvizo, the VelsaVel group, Weldelor and GalveLin.
        /// DalraRen, Brimedor and others with their own Android key fall back to the iOS Dev key.
        /// </summary>
        public static string GetCurrentHockeyKeyiOS()
        {
            // The site is read once, so every comparison below tests the same value.
            var site = AppConfig.CurrentSite;
            // This is the fallback for every site outside the five iOS branches.
            string retkey = HockeyAppKeyiOS_Dev;
            if (site == WebServicesConfig.DeploySite.QualeNo)
            { retkey = AppCenterAppKeyiOS_QualeNo; }
            else if (site == WebServicesConfig.DeploySite.Norvizo)
            { retkey = AppCenterAppKeyiOS_Norvizo; }
            else if (site == WebServicesConfig.DeploySite.VelsaVel || 
                site == WebServicesConfig.DeploySite.ABZalvoVan || 
                site == WebServicesConfig.DeploySite.ABFenreVo)
            { retkey = AppCenterAppKeyiOS_VelsaVel; }
            else if (site == WebServicesConfig.DeploySite.Weldelor)
            { retkey = AppCenterAppKeyiOS_Weldelor; }
            else if (site == WebServicesConfig.DeploySite.GalveLin)
            { retkey = AppCenterAppKeyiOS_GalveLin; }
            
            // For example, LANRINIX returns HockeyAppKeyiOS_Dev here, while the Android lookup
            // returns HockeyAppKeyAndroid_GarverelLANRINIX for it.
            return retkey;
        }
    }
}
