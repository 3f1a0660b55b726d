/*
 * A narrow client interface that takes int ids, unlike the string ids of the matching
 * ILearningObjectService operations.
 */
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    public interface IUpdateLearningObjectServiceClient
    {
        void UpdateLearningObjectInstance(ILearningObjectInstance instance, int learningObjectId, int instanceId);

        void SetUpdated(int learningObjectId, int instanceId);
    }
}
