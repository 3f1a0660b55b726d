/*
 * Sort direction enum where ascending is zero, so it is the default.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum OrderDirection
    {
        Asc = 0,
        Desc = 1
    }
}
