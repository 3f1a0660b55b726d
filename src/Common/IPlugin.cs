/*
 * Contract for an extension's descriptive and availability data: identity and type, texts,
 * creator, status, country and customer restrictions, licensing, vendor and launch URL.
 */
using Alvemex.Platform.RestApi.Sdk.Common.Entities;
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.Common
{
    public interface IPlugin
    {
        int ExtensionId { get; set; }

        ExtensionType ExtensionType { get; set; }

        List<ExtensionStrings> Texts { get; set; }

        int CreatedPersonId { get; set; }

        int CreatedCustomerId { get; set; }

        ExtensionStatus Status { get; set; }

        /// <summary>
        /// This list sits alongside IsAvailableForAllCountries, and the interface does not define
        /// which one applies when both are set.
        /// </summary>
        List<string> AvailableForCountryCodes { get; set; }

        bool IsAvailableForAllCountries { get; set; }

        bool IsPublicAvailable { get; set; }

        bool IsLicenseRequired { get; set; }

        List<License> Licenses { get; set; }

        bool AllowUseExpired { get; set; }

        string VendorName { get; set; }

        bool IsAvailableForAllCustomers { get; set; }

        List<int> RestrictedToCustomers { get; set; }

        string LaunchUrl { get; set; }
    }
}
