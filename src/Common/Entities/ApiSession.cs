/*
 * Holds a platform API session: application key, session id, the UTC time of the last request and
 * a hash. TimeStamp writes that time in the sortable "s" format, which ParseTimeStamp reads back.
 */
using System;
using System.Globalization;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [Serializable]
    public class ApiSession
    {
        private const string TimeStampFormat = "s";

        public string ApplicationKey { get; set; }

        public string SessionId { get; set; }

        public DateTime LastRequestDateTimeUtc { get; set; }

        public string Hash { get; set; }

        public string TimeStamp
        {
            get { return LastRequestDateTimeUtc.ToString(TimeStampFormat, CultureInfo.InvariantCulture); }
        }

        public static ApiSession CreateApiSession(string sessionId)
        {
            return new ApiSession { SessionId = sessionId, LastRequestDateTimeUtc = DateTime.UtcNow };
        }

        public static DateTime ParseTimeStamp(string timeStamp)
        {
            // AssumeUniversal together with AdjustToUniversal gives a Utc-kind result, so a time
            // written by TimeStamp reads back as the same UTC moment, minus any fraction of a
            // second.
            return DateTime.ParseExact(timeStamp, TimeStampFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
    }
}
