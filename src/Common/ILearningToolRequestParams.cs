/*
 * Extends IRequestParams with nullable object and instance ids plus timestamp, signature and
 * encoding strings.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common
{
    public interface ILearningToolRequestParams : IRequestParams
    {
        int? LearningObjectId { get; set; }

        int? LearningObjectInstanceId { get; set; }

        string Timestamp { get; set; }

        string Signature { get; set; }

        string Encoding { get; set; }
    }
}
