/*
 * Reads the LicenseIds and ExternalLicenseIds query string values of a Web Forms page and pairs
 * them by position into a dictionary from license id to external license id. The numeric ids are
 * parsed by the private CSV parser in this class, and the external ids by the common
 * LicenseHelper. If LicenseIds is missing or empty, or if ExternalLicenseIds is absent, the result
 * is an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    public class LicenseHelper
    {
        /// <summary>
        /// Provides licenseIds and externalLicenseIds in no particular order as a dictionary
        /// where the key is the licenseId and the value is the externalLicenseId
        /// </summary>
        /// <param name="page">the page</param>
        /// <returns>the licenseIds and their corresponding externalLicenseIds</returns>
        public static Dictionary<int, string> GetLicenseIds(Page page)
        {
            var queryString = page.Request.QueryString;
            var rawLicenseIds = queryString.Get("LicenseIds");
            var rawExternalLicenseIds = queryString.Get("ExternalLicenseIds");

            var dictionaryWithLicenseIds = new Dictionary<int, string>(0);
            // An empty ExternalLicenseIds value still passes this check, because only an absent
            // one is rejected.
            if (!string.IsNullOrEmpty(rawLicenseIds) && rawExternalLicenseIds !=null)
            {               
                var licenseIds = ConvertLicenseIdsCsv(rawLicenseIds);
                var externalLicenseIds = Common.LicenseHelper.ConvertExternalLicenseCsv(rawExternalLicenseIds);
                
                dictionaryWithLicenseIds = new Dictionary<int, string>(licenseIds.Count);
                
                // The loop counts over the license ids, so the i-th license id is paired with the
                // i-th external id; for example, ids 3,7 get the first and second external ids. A
                // license id that appears twice makes Add throw.
                for(var i = 0; i < licenseIds.Count; i++)
                {
                    dictionaryWithLicenseIds.Add(licenseIds[i], externalLicenseIds[i]);
                }
            }

            return dictionaryWithLicenseIds;
        }

        /// <summary>
        /// Splits the text on commas and parses each piece as an int, throwing ArgumentException at
        /// the first piece that fails, so input such as 1,,2 or 1,x throws instead of skipping that
        /// piece. The ids keep their input order, which the positional pairing in GetLicenseIds
        /// relies on.
        /// </summary>
        private static List<int> ConvertLicenseIdsCsv(string csv)
        {
            var licenseIds = new List<int>();
            var licenseIdsStr = csv.Split(',');
            foreach (var licenseIdString in licenseIdsStr)
            {
                int licenseId;
                if (int.TryParse(licenseIdString, out licenseId))
                {
                    licenseIds.Add(licenseId);
                }
                else
                {
                    throw new ArgumentException("Invalid argument. Expected comma separated list of integers.");
                }
            }
            return licenseIds;
        }
    }
}
