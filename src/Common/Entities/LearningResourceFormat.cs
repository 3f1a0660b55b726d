/*
 * Plain int enum of resource formats, with Any as the zero default.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum LearningResourceFormat
    {
        Any = 0,
        Audio = 1,
        Video = 2,
        Image = 3,
        Interactive = 4,
        Text = 5,
    }
}
