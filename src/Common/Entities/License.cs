/*
 * Plain data holder for a license: identifiers, an optional validity window, holders, descriptive
 * text and optional sales figures. The class itself does not check Expires against ValidFromDate
 * or ValidToDate.
 */
using System;
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public class License
    {
        public int LicenseId { get; set; }

        public string ExternalLicenseId { get; set; }

        public bool Expires { get; set; }

        public DateTime? ValidFromDate { get; set; }

        public DateTime? ValidToDate { get; set; }

        /// <summary>
        /// Null until set, because nothing in this class creates the list.
        /// </summary>
        public List<LicenseHolder> LicenseHolders { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public decimal? SalesSum { get; set; }

        public int? SalesCurrencyId { get; set; }

        public string Comments { get; set; }
    }
}
