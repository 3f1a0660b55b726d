using System.ServiceModel;

namespace Alvemex.Platform.RestApi.Sdk.Common.Services.Versioning
{
    // This Version Service will be used only by Learning Activities and is able to replace Instance Add/Update Content methods.
    [ServiceContract]
    public interface IVersioningService
    {
        [OperationContract]
        VersionUpdateResponse UpdateVersion(VersionUpdateRequest request);

        /// <summary>
        /// Returns a bare bool and takes a client request type rather than VersionUpdateRequest.
        /// </summary>
        [OperationContract]
        bool CanVersionBeUpdated(VersionUpdateClientRequest request);       
    }
}
