namespace PorterTracking.Core.TimeSpanUtil
{
    /// <summary>
    /// Converts between minutes, seconds and the milliseconds the timers take.
    /// </summary>
    public static class TimeSpanUtil
    {
        public static double ConvertMinutesToMilliseconds(double minutes)
        {
            return minutes * 60000;
        }

        public static double ConvertSecondsToMilliseconds(double seconds)
        {
            return seconds * 1000;
        }

        public static double ConvertMillisecondsToMinutes(this double milliseconds)
        {
            return milliseconds / 60000;
        }
    }
}
