/*
 * One rubric criterion, linked to a learning objective by id. It carries its achievement levels,
 * an integer weight, an Official flag, and a string UniqueId beside the numeric Id.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class RubricCriteriaItem
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int LearningObjectiveId { get; set; }
        public List<RubricAchievementLevel> AchievementLevels { get; set; }
        public int Weight { get; set; }
        public string UniqueId { get; set; }
        public bool Official { get; set; }
    }
}
