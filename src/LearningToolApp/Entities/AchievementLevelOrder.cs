/*
 * Two sort directions for achievement levels. HighestToLowest is 0, the default value.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public enum AchievementLevelOrder
    {
        HighestToLowest,
        LowestToHighest
    }
}
