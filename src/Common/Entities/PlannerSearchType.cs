/*
 * Planner search targets: single plans at 0, topics at 1, or Both at 2.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum PlannerSearchType
    {
        SinglePlans = 0,
        Topics = 1,
        Both = 2
    }
}
