/*
 * An empty class marked Serializable, so it can still be serialized.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Services.FileMetadata
{
    [Serializable]
    public class FileUploadMetadata
    {
    }
}
