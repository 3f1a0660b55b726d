/*
 * Plain int enum of planner column kinds, numbered 0 to 11, with RichText as the zero default.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum PlannerColumnType
    {
        RichText = 0,
        Topic = 1,
        TopicDescription = 2,
        Plan = 3,
        PlanDescription = 4,
        Date = 5,
        ClassHours = 6,
        LearningObjectives = 7,
        Resources = 8,
        Activities = 9,
        Term = 10,
        Rubric = 11
    }
}
