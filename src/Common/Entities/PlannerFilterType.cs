/*
 * Planner filter choices, with All as the zero default value.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum PlannerFilterType
    {
        All = 0,
        YourFavourites = 1,
        SharedByYou = 2
    }
}
