/*
 * Recurrence rules numbered from 1, so None is 1 and FourAssessments is 7. The value 0 names no
 * member.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public enum LearningObjectiveMasteryRecurrenceType
    {
        None = 1,
        TwoAssessmentsInRow,
        ThreeAssessmentsInRow,
        FourAssessmentsInRow,
        TwoAssessments,
        ThreeAssessments,
        FourAssessments,
    }
}
