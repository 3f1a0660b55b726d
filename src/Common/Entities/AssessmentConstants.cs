/*
 * Holds fixed sentinel values for assessment data. Each of the six integer constants is either -1
 * or 0, so a value's meaning depends on which field it is compared against. The one double
 * constant is 99999.99.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    // These constants are to help three sided contract definition 
    public static class AssessmentConstants
    {
        public const int ScoreAssessmentId = -1;

        public const int ScoreToDelete = -1;

        public const int AssessmentItemIdToDelete = 0;

        public const int AssessmentStatusItemIdToDelete = 0;

        public const int AssessmentItemIdToKeepCurrent = -1;

        public const int AssessmentStatusItemIdToKeepCurrent = -1;

        public const double MaxValueMaxScore = 99999.99;
    }
}
