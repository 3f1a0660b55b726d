/*
 * WCF service contract whose three operations all take the same request type,
 * InstanceWithContentRequest, and return a create, content or manage content response
 * respectively.
 */
using System.ServiceModel;

namespace Alvemex.Platform.RestApi.Sdk.Common.Services.InstanceWithContent
{
    [ServiceContract]
    public interface IInstanceWithContent
    {
        [OperationContract]
        CreateInstanceWithContentResponse CreateInstanceWithContent(InstanceWithContentRequest request);

        [OperationContract]
        ContentResponse GetInstanceContent(InstanceWithContentRequest request);

        [OperationContract]
        ManageContentResponse UpdateInstanceContent(InstanceWithContentRequest request);
    }
}
