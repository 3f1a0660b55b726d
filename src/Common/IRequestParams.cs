/*
 * Base request contract that exposes only a read-only page URL.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common
{
    public interface IRequestParams
    {
        string PageUrl { get; }
    }
}
