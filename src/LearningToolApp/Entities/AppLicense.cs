/*
 * Holds pairs of a numeric license id and an external license id as data-contract objects with an
 * empty namespace, plus a list type for them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class AppLicenses : List<AppLicense>
    {
    }

    [DataContract(Namespace = "")]
    public class AppLicense
    {
        [DataMember]
        public int LicenseId { get; set; }

        [DataMember]
        public string ExternalLicenseId { get; set; }
    }
}
