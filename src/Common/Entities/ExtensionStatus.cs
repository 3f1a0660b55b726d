using System;
using System.ComponentModel.DataAnnotations;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum ExtensionStatus : byte
    {
        [Display(Name = "Draft")]
        Draft = 0,
        [Display(Name = "Review required")]
        ReviewRequired = 1,
        [Display(Name = "Available")]
        Available = 2,
        /// <summary>
        /// Value 3 stays reserved while stored rows may still hold it, so new members must not
        /// reuse 3.
        /// </summary>
        [Display(Name = "Locked")] // This status is not in use anymore but is still in the database probably here it can be remove at the next release after R60.
        [Obsolete("The value is not in use and is going to be removed along with related code.")]
        Locked = 3,
        [Display(Name = "Hidden")]
        Hidden = 4
    }
}
