/*
 * A configurable status for learning objective assessments that starts at a given percentage and
 * has a label, a type, an enabled flag and a mastery threshold flag.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectiveAssessmentStatus
    {
        public int LearningObjectiveAssessmentStatusId { get; set; }
        public bool Enabled { get; set; }
        public int StartsAtPercentage { get; set; }
        public string Label { get; set; }
        public LearningObjectiveAssessmentStatusType Type { get; set; }
        public bool MasteryThreshold { get; set; }
    }
}
