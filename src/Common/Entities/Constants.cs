namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    // These constants are to help three sided contract definition 
    public static class Constants
    {
        public const string UnauthorizedStatusDescription = "Unauthorized";

        /// <summary>
        /// The encoding name is spelled "utf8" here, with no hyphen.
        /// </summary>
        public const string EncodingUtf8 = "utf8";

        public const string NotAvailableDueToNewSso = "NEWSSO-NA";
    }
}
