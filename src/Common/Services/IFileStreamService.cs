/*
 * WCF service contract with a single UploadFile operation that maps an upload request to a
 * response.
 */
using System.ServiceModel;

namespace Alvemex.Platform.RestApi.Sdk.Common.Services
{
    [ServiceContract]
    public interface IFileStreamService
    {
        [OperationContract]
        FileStreamUploadResponse UploadFile(FileStreamUploadRequest message);
    }
}
