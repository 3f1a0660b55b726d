/*
 * Adds settable signature and timestamp strings to the base request contract.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common
{
    public interface IRequestParamsWithSignature : IRequestParams
    {
        string Signature { get; set; }

        string TimeStamp { get; set; }
    }
}
