/*
 * Builds the web service address the app calls by joining a server base address, a site folder and
 * a fixed service file name. One shared instance holds two lookup tables: one maps a deployment to
 * its server, the other maps a site to its folder. The constructor fills both tables from fixed
 * values. The setters can overwrite entries and ResetDicsToDefault restores them. GetWebserviceURI
 * reads the current deployment and site from AppConfig on each call, so a change there takes
 * effect on the next call.
 */
namespace PorterTracking.Core
{
    using System.Collections.Generic;

    public class WebServicesConfig
    {
        /// <summary>
        /// Stays null until Instance is first read; after that the same object is returned every
        /// time.
        /// </summary>
        private static WebServicesConfig instance = null;

        /// <summary>
        /// Appended last with no separator, so it supplies its own leading slash.
        /// </summary>
        const string WebServiceName = @"/PorterTrackingRestService.svc";

        public static WebServicesConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WebServicesConfig();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object. Field initializers run before
        /// this body, so both dictionaries already exist when the Configure methods add to them.
        /// </summary>
        private WebServicesConfig()
        {
            ConfigureServerDic();
            ConfigureServicesFolderDic();
        }

        /// <summary>
        /// Keyed by Deploy. Values need not be unique; several deployments point at the same
        /// server.
        /// </summary>
        private Dictionary<Deploy, string> ServersDic = new Dictionary<Deploy, string>();

        /// <summary>
        /// Keyed by DeploySite. Values repeat here too; two sites share one folder.
        /// </summary>
        private Dictionary<DeploySite, string> ServicesFolderDic = new Dictionary<DeploySite, string>();

        /// <summary>
        /// Covers every Deploy member. Dictionary.Add throws on a duplicate key, so this must only
        /// run on an empty dictionary.
        /// </summary>
        private void ConfigureServerDic()
        {
  
            ServersDic.Add(Deploy.Dev, @"http://dev.trackhost.example");

            ServersDic.Add(Deploy.DevSec, @"https://dev.trackhost.example");

            ServersDic.Add(Deploy.Dev2, @"http://dev2.trackhost.example");

            ServersDic.Add(Deploy.Custom, @"http://dev2.trackhost.example");

            ServersDic.Add(Deploy.Demo, @"http://dev.trackhost.example");

            ServersDic.Add(Deploy.Pilot, @"http://dev.trackhost.example");

            ServersDic.Add(Deploy.Live, @"http://app.trackhost.example");

            ServersDic.Add(Deploy.LiveSec, @"https://app.trackhost.example");

            ServersDic.Add(Deploy.Live2, @"http://app2.trackhost.example");

            ServersDic.Add(Deploy.Live4, @"http://app4.trackhost.example");

            ServersDic.Add(Deploy.Live7Sec, @"https://app7.trackhost.example"); 

            ServersDic.Add(Deploy.Live4Sec, @"https://app4.trackhost.example");

            ServersDic.Add(Deploy.Live6Sec, @"https://app6.trackhost.example");

            ServersDic.Add(Deploy.ZalleroInternalLive, @"http://vm-app-01.example");

            ServersDic.Add(Deploy.NorvizoInternalLive, @"https://tracking.hospital-b.example");
        }

        /// <summary>
        /// Covers every DeploySite member. Each folder starts with a slash and ends without one, so
        /// it joins cleanly between the server and WebServiceName.
        /// </summary>
        private void ConfigureServicesFolderDic()
        {
            ServicesFolderDic.Add(DeploySite.CYROLIO, @"/CYROLIO/RestServices");

            ServicesFolderDic.Add(DeploySite.PorterDev, @"/DomesticDevWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.PorterDevSec, @"/DomesticDevWebServicesSec2/RestServices");

            ServicesFolderDic.Add(DeploySite.LANRINIX, @"/LANRINIXWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Belsatia, @"/BelsatiaWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.DalraRen, @"/DalraRenWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.AlteBex, @"/AlteBexWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.QualeNo, @"/QualeNoWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Tortator, @"/TortatorWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Brimedor, @"/BrimedorWebServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.VelsaVel, @"/VelsaVelWebServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.ABZalvoVan, @"/ABZalvoVanWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.ABFenreVo, @"/ABFenreVoWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Norvizo, @"/RenraliaWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.ElriZo, @"/LorneLinWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.HelpDeskDemo, @"/HelpdeskDemoWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Zallero, @"/RenraliaWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.VelraRa , @"/VelraRaServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.Highland, @"/HighlandServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.Weldelor, @"/WeldelorServicesSec/RestServices");

           ServicesFolderDic.Add(DeploySite.MIVENIX, @"/MIVENIXWebServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.GalveLin, @"/GalveLinServicesSec/RestServices");

            ServicesFolderDic.Add(DeploySite.Wales, @"/WalesWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.OCS, @"/OCSWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.SouthEvmetra, @"/SouthEvmetraWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.CountyDratevo, @"/CountyDratevoWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.NorthJalberel, @"/NorthJalberelWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.ObmenexValnodex, @"/ObmenexValnodexWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.ABFendaviaHall, @"/ABFendaviaHallWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.ABRoyalBelvovia, @"/ABRoyalBelvoviaWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.DalnerenTormerex, @"/DalnerenTormerexWebServices/RestServices");

            ServicesFolderDic.Add(DeploySite.Appstore, @"");
        }

        /// <summary>
        /// Clearing first is required: calling the Configure methods on filled dictionaries would
        /// make Add throw on the first existing key. Any values written by the setters are lost.
        /// </summary>
        public void ResetDicsToDefault()
        {
            ServersDic.Clear();

            ServicesFolderDic.Clear();

            ConfigureServerDic();

            ConfigureServicesFolderDic();
        }

        /// <summary>
        /// Replaces only an existing entry; a key not in the table, such as an integer cast outside
        /// the enum, is ignored rather than added. All defined members have entries, so any named
        /// value is replaced.
        /// </summary>
        public void SetServerDicValueForKey(Deploy key, string Value)
        {
            if (ServersDic.ContainsKey(key))
            {
                ServersDic[key] = Value;
            }
        }

        /// <summary>
        /// Same rule as the server setter: only existing keys are overwritten, and an unknown key
        /// is dropped silently.
        /// </summary>
        public void SetServicesFolderValueForKey(DeploySite key, string Value)
        {
            if(ServicesFolderDic.ContainsKey(key))
            {
                ServicesFolderDic[key] = Value;
            }
        }

        /// <summary>
        /// The result is server, then folder, then service name, joined as plain text with nothing
        /// added between them. A server value given a trailing slash by a setter would produce a
        /// double slash.
        /// </summary>
        public string GetWebserviceURI()
        {
            // The indexers throw KeyNotFoundException if AppConfig holds a value with no entry. A
            // new enum member therefore needs a matching Add in its Configure method. A null value
            // stored through a setter is treated as empty by string concatenation, so it does not
            // throw here.
            string fullUri = string.Empty + ServersDic[AppConfig.CurrentDeploy] +
                ServicesFolderDic[AppConfig.CurrentSite] +
                WebServiceName ;

            return fullUri;
        }

        /// <summary>
        /// Members take their default numbers in declaration order. That order differs from the
        /// order in ConfigureServerDic, which is harmless because lookups go by key.
        /// </summary>
        public enum Deploy
        {
            Dev,

            Dev2,

            DevSec,

            Pilot,

            Live,

            LiveSec,

            Live2,

            Live4,

            Live4Sec,

            Live6Sec,

            Live7Sec,

            ZalleroInternalLive,

            NorvizoInternalLive,

            Custom,

            Demo
        }

        /// <summary>
        /// Adding a member here without adding a folder in ConfigureServicesFolderDic makes
        /// GetWebserviceURI throw once that site is selected.
        /// </summary>
        public enum DeploySite
        {
            CYROLIO,

            PorterDev,

            GalveLin,

            VelraRa,

            Brimedor,

            LANRINIX,

            Belsatia,

            DalraRen,

            ElriZo,

            HelpDeskDemo,

            AlteBex,

            Norvizo,

            Weldelor,

            QualeNo,

            Tortator,

            VelsaVel,

            ABZalvoVan,

            ABFenreVo,

            Zallero,

            Highland,

            Appstore,

            PorterDevSec,

            MIVENIX,

            Wales,

            OCS,

            SouthEvmetra,

            CountyDratevo,

            NorthJalberel,

            ObmenexValnodex,

            ABFendaviaHall,

            ABRoyalBelvovia,

            DalnerenTormerex
       
        }
    }
}
