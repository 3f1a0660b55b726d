/*
 * Plain int enum of library content scopes, from All at zero to CoAuthored at six.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum LibraryContentScope
    {
        All = 0,
        Favorites = 1,
        Personal = 2,
        Shared = 3,
        CreatedByOthers = 4,
        Authored = 5,
        CoAuthored = 6
    }
}
