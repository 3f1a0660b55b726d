/*
 * A settable record that implements IPlugin. It describes an extension with its localized texts,
 * creator ids, status, country and customer availability, licensing and launch URL. It holds data
 * only and has no behavior of its own.
 */
using System.Collections.Generic;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;


namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class Plugin : IPlugin
    {
        public int ExtensionId { get; set; }
        public ExtensionType ExtensionType { get; set; }

        public List<ExtensionStrings> Texts { get; set; }
        public int CreatedPersonId { get; set; }
        public int CreatedCustomerId { get; set; }

        public ExtensionStatus Status { get; set; }

        /// <summary>
        /// The country list sits beside IsAvailableForAllCountries, and this class does not enforce
        /// how the two combine. The same holds for RestrictedToCustomers and
        /// IsAvailableForAllCustomers.
        /// </summary>
        public List<string> AvailableForCountryCodes { get; set; }

        public bool IsAvailableForAllCountries { get; set; }

        public bool IsPublicAvailable { get; set; }

        public bool IsLicenseRequired { get; set; }

        /// <summary>
        /// Like every list property here, Licenses has no initializer, so it is null unless a
        /// serializer or caller assigns it.
        /// </summary>
        public List<License> Licenses { get; set; }

        public bool AllowUseExpired { get; set; }

        public string VendorName { get; set; }

        public bool IsAvailableForAllCustomers { get; set; }

        public List<int> RestrictedToCustomers { get; set; }

        public string LaunchUrl { get; set; }
    }
}
