/*
 * Empty abstract base class from which both learning tool content wrapper classes derive.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities.LearningToolContent
{
    public abstract class BaseLearningToolContent
    {
    }
}
