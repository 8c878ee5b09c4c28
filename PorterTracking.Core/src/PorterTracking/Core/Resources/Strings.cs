namespace PorterTracking.Core.Resources
{
    /// <summary>
    /// Display strings shared by the view models.
    /// </summary>
    public static class Strings
    {
        public const string Available = "Available";
    }
}
