/*
 * One user's assessment on one learning objective through a rubric criteria item: a percent score,
 * comment, mastery and override flags, an optional achievement level and a reportable flag, plus a
 * collection type.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectiveAssessment
    {
        public int LearningObjectiveId { get; set; }
        public int UserId { get; set; }
        public int RubricCriteriaItemId { get; set; }
        public double PercentScore { get; set; }
        public string Comment { get; set; }
        public bool Mastery { get; set; }
        public bool Override { get; set; }
        public int? AssessedAchievementLevelId { get; set; }
        public bool Reportable { get; set; }
    }

    public class LearningObjectiveAssessmentCollection : List<LearningObjectiveAssessment>
    {
    }
}
