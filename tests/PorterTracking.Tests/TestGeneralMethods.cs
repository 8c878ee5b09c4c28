/*
 * Supplies the core's platform services to tests that run the core without the app. Register is
 * called before the core first resolves IGeneralMethods. The database goes in a temporary folder,
 * and connectivity is always reported as available. Members these tests do not need throw
 * NotSupportedException, so any unexpected use fails loudly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using PorterTracking.Core;

namespace PorterTracking.Tests
{
    /// <summary>
    /// Test helper: the core's platform services for tests that run the core without the app
    /// (a fresh database folder; online).
    /// </summary>
    public class TestGeneralMethods : IGeneralMethods
    {
        /// <summary>
        /// The field is static and is created once per process, so every instance and every test
        /// shares one database folder during a run.
        /// </summary>
        static readonly string folder = Directory.CreateTempSubdirectory("porter-core-").FullName;

        public static void Register()
        {
            // A factory is registered rather than an instance, so each resolve can build a new
            // TestGeneralMethods while all of them share the static folder.
            ServiceContainer.Register<IGeneralMethods>(() => new TestGeneralMethods());
        }

        public string GetDatabasePath() => Path.Combine(folder, AppConfig.DatabaseName);
        public bool HasConnectivity(object Android_context_obj) => true;
        public bool HasConnectivity() => true;
        public void CopyProperties(object src, object dest) => throw new NotSupportedException();
        public string EncodePassword(string pass, string salt) => throw new NotSupportedException();
        public T SetPropertiesValues<T>(Dictionary<string, string> Properties) where T : new() => throw new NotSupportedException();
        public T SetPropertyValue<T, TKey>(T tmpItem, string PropertyName, TKey Value) => throw new NotSupportedException();
        /// <summary>
        /// Looks up a public instance property by name through reflection.
        /// </summary>
        public bool HasProperty(object obj, string propertyName) => obj.GetType().GetProperty(propertyName) != null;
        /// <summary>
        /// Reported exceptions are dropped, so they never reach test output.
        /// </summary>
        public void ReportEvent(Exception e) { }
        public BasicHttpBinding CreateBasicHttp(bool IsHTTPS) => throw new NotSupportedException();
        public string GetLicenseString(string URI_String) => throw new NotSupportedException();
    }
}
