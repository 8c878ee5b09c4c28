namespace PorterTracking.Core
{
    /// <summary>
    /// Customer sites are told apart by these package names, so each value must match its app
    /// package exactly.
    /// </summary>
    public static class PackagesConfig
    {
        /// <summary>
        /// This is the KEY which is used when we get a new licence key for a site. 
        /// </summary>
        public const string LANRINIX_PACKAGE_NAME = "com.renralia.portertracking.lanrinix";

        /// <summary>
        /// Package name for the base app with no site suffix.
        /// </summary>
        public const string DEFAULT_PACKAGE_NAME = "com.renralia.portertracking";
        //All the individual package names
        public const string ZALVOVAN_PACKAGE_NAME = "com.renralia.portertracking.abzalvovan";
        public const string FENREVO_PACKAGE_NAME = "com.renralia.portertracking.abfenrevo";
		public const string OBDETRA_PACKAGE_NAME = "com.renralia.portertracking.obdetra";
        public const string VELRARA_PACKAGE_NAME = "com.renralia.portertracking.velrara";
        public const string HIGHLANDS_PACKAGE_NAME = "com.renralia.portertracking.highlands";
    }
}
