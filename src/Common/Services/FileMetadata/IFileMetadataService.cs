/*
 * WCF service contract with one operation that takes a metadata request and returns a files
 * metadata response.
 */
using System.ServiceModel;

namespace Alvemex.Platform.RestApi.Sdk.Common.Services.FileMetadata
{
    [ServiceContract]
    public interface IFileMetadataService
    {
        [OperationContract]
        FilesMetadataResponse GetFilesMetadata(FilesMetadataRequest request);
    }
}
