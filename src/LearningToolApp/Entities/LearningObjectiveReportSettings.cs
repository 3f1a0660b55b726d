/*
 * Settings for learning objective reports; the constructor fills defaults so that a new instance
 * already has non-null, empty Statuses and ClientMasterySettings.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectiveReportSettings
    {
        public AchievementLevelOrder AchievementLevelOrder { get; set; }
        public bool UseMastery { get; set; }
        public LearningObjectiveMasteryRecurrenceType LearningObjectiveMasteryRecurrenceType { get; set; }
        public List<LearningObjectiveAssessmentStatus> Statuses { get; set; }
        public MasterySettingsCollection ClientMasterySettings { get; set; }

        public bool ShowReportStatusForStudents { get; set; }
        public bool ConnectAssessmentCriteriaToScale { get; set; }

        /// <summary>
        /// Defaults are mastery off, recurrence None and achievement levels ordered highest to
        /// lowest; the two bool flags declared above stay false.
        /// </summary>
        public LearningObjectiveReportSettings()
        {
            UseMastery = false;
            LearningObjectiveMasteryRecurrenceType = LearningObjectiveMasteryRecurrenceType.None;
            // The collections start empty rather than null, so callers can add to them or iterate
            // over them at once.
            Statuses = new List<LearningObjectiveAssessmentStatus>();
            ClientMasterySettings = new MasterySettingsCollection();
            AchievementLevelOrder = AchievementLevelOrder.HighestToLowest;
        }
    }
}
