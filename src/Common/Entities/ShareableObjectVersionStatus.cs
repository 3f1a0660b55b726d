/*
 * Version status enum that starts at 1, so a default zero value matches no member.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum ShareableObjectVersionStatus
    {
        Published = 1, // (1 => Success) 
        Draft = 2,
        Old = 3,
        CreationInProgress = 4,
        CreationFailed = 5
    }
}
