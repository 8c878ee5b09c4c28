namespace PorterTracking.Core
{
  using System;
  using System.Collections.Generic;
    using System.ServiceModel;

  public interface IGeneralMethods
  {
    string GetDatabasePath();

    /// <summary>
    /// Takes the platform context as a plain object so this portable interface stays free of
    /// platform types.
    /// </summary>
    bool HasConnectivity(object Android_context_obj);

    bool HasConnectivity();

    void CopyProperties(object src, object dest);

    /// <summary>
    /// The salt is passed in by the caller, so the same salt must be used when encoding and when
    /// comparing.
    /// </summary>
    string EncodePassword(string pass, string salt);

    T SetPropertiesValues<T>(Dictionary<string, string> Properties) where T: new();

    T SetPropertyValue<T, TKey>(T tmpItem, string PropertyName, TKey Value);

    /// <summary>
    /// Checks if object has property
    /// </summary>
    bool HasProperty(object obj, string propertyName);

    /// <summary>
    /// Handles the event of an exception thrown in the app.
    /// </summary>
    void ReportEvent(Exception e);

    /// <summary>
    /// Creates the base http binding service object.
    /// </summary>
    /// <param name="IsHTTPS">Whenever it is https or not</param>
    /// <returns>Basic HTTP Service</returns>
    BasicHttpBinding CreateBasicHttp(bool IsHTTPS);

    /// <summary>
    /// Gets the license from a site and decripts it
    /// </summary>
    /// <returns>Decrypted license or empty</returns>
    string GetLicenseString(string URI_String);
  }
}
