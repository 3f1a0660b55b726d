/*
 * WCF service contract with four operations: instance creation, a content schema lookup that takes
 * no arguments, and add and update content calls that share one request type and one response
 * type.
 */
using System.ServiceModel;
namespace Alvemex.Platform.RestApi.Sdk.Common.Services
{
    [ServiceContract]
    public interface IInstanceService
    {
        [OperationContract]
        CreateInstanceResponse CreateInstance(CreateInstanceRequest request);

        [OperationContract]
        GetContentSchemaResponse GetContentSchema();

        [OperationContract]
        ManageContentResponse AddContent(ManageContentRequest request);

        [OperationContract]
        ManageContentResponse UpdateContent(ManageContentRequest request);
    }
}
