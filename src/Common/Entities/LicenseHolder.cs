/*
 * Pairs a required customer id with a hierarchy id that may be null.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public class LicenseHolder
    {
        public int CustomerId { get; set; }
        public int? HierarchyId { get; set; }
    }
}
