/*
 * Holds the query parameters of a delete request, including the Timestamp, Signature and Encoding
 * that ValidateQueryString reads through ILearningToolRequestParams.
 */
using Alvemex.Platform.RestApi.Sdk.Common;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  public class DeleteLearningToolRequestParams : ILearningToolRequestParams
  {
    public string PageUrl { get; set; }

    public int? LearningObjectId { get; set; }

    public int? LearningObjectInstanceId { get; set; }

    public string Timestamp { get; set; }

    public string Signature { get; set; }

    public bool SafeToDeleteLearningObject { get; set; }

    public string Encoding { get; set; }
  }
}
