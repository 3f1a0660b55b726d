/*
 * Assessment outcomes in rising order, from NotAssessed (0) to Exceeds (5).
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public enum LearningObjectiveAssessmentStatusType
    {
        NotAssessed,
        DoesntMeet,
        PartiallyMeets,
        AlmostMeets,
        Meets,
        Exceeds
    }
}
