namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Class providing license helper methods.
    /// </summary>
    public static class LicenseHelper
    {

        /// <summary>
        /// Process license lists.
        /// </summary>
        /// <param name="licenseIdsStr">Output license ids string list.</param>
        /// <param name="externalLicenseIdsStr">Output external license ids string list.</param>
        /// <param name="licenseIds">License id list.</param>
        /// <param name="externalLicenseIds">External license id list string list.</param>
        public static void GetEscapedLicenseStrings(
           out string licenseIdsStr,
           out string externalLicenseIdsStr,
           List<int> licenseIds,
           List<string> externalLicenseIds)
        {
            // Outputs stay null, not empty, when a list is null or has no elements.
            licenseIdsStr = null;
            externalLicenseIdsStr = null;

            var licenseBuilder = new StringBuilder();
            var externalLicenseBuilder = new StringBuilder();
            if (licenseIds != null)
            {
                foreach (var licenseId in licenseIds)
                {
                    // Every id gets a trailing comma, and the last one is trimmed below; for
                    // example, 1,2,3 becomes "1,2,3".
                    licenseBuilder.Append(licenseId).Append(",");
                }
            }

            if (externalLicenseIds != null)
            {
                foreach (string externalLicense in externalLicenseIds)
                {
                    // Backslashes are escaped before commas, so the backslash added for a comma is
                    // not doubled. For example, a,b\c becomes a\,b\\c.
                    externalLicenseBuilder.Append(externalLicense.Replace("\\", "\\\\").Replace(",", "\\,")).Append(",");
                }
            }

            if (licenseBuilder.Length > 0)
            {
                // Drops the separator left after the last element.
                licenseIdsStr = licenseBuilder.ToString(0, licenseBuilder.Length - 1);
            }

            if (externalLicenseBuilder.Length > 0)
            {
                externalLicenseIdsStr = externalLicenseBuilder.ToString(0, externalLicenseBuilder.Length - 1);
            }
        }

        /// <summary>
        /// Convert csv strings to external license id list.
        /// </summary>
        /// <param name="csv">Csv provided value.</param>
        /// <returns>List of external license id.</returns>
        public static List<string> ConvertExternalLicenseCsv(string csv)
        {
            // Null or empty input yields an empty list rather than a single empty token.
            if (string.IsNullOrEmpty(csv))
            {
                return new List<string>(0);
            }

            var list = new List<string>();
            {
                // Splits only on commas that are not preceded by an odd run of backslashes,
                // recognising runs of up to 21.
                var tokens = Regex.Split(csv, @"(?<!(?<!\\)\\(\\\\){0,10}),");
                foreach (var token in tokens)
                {
                    // Undoes the escaping above, starting with double backslashes; for example,
                    // a\,b\\c becomes a,b\c.
                    var unescapedToken = token.Replace(@"\\", @"\").Replace(@"\,", ",");
                    list.Add(unescapedToken);
                }
            }

            return list;
        }
    }
}
