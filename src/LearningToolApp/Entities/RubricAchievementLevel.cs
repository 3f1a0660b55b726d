/*
 * A rubric achievement level with id, title, text and an OrderNo sort key. RubricCriteriaItem
 * holds a list of these.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class RubricAchievementLevel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public int OrderNo { get; set; }
    }
}
