/*
 * WCF service contract that exposes a single request/response operation, CopyInstance.
 */
using System.ServiceModel;
namespace Alvemex.Platform.RestApi.Sdk.Common.Services.CopyInstance
{
    [ServiceContract]
    public interface ICopyInstanceService
    {
        [OperationContract]
        CopyInstanceResponse CopyInstance(CopyInstanceRequest request);
    }
}
