using System;
using System.Collections.Generic;
using Alvemex.Platform.RestApi.Sdk.Common.Services.FileMetadata;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities.LearningToolContent
{
    /// <summary>
    /// This is used to support Attachments in rich text fields in Learning Tools.
    /// </summary>
    [Serializable]
    public class RichTextContentWithAttachments : BaseLearningToolContent
    {
        public string Text;

        /// <summary>
        /// These lists are fields and stay null until assigned, so handle null as well as empty.
        /// </summary>
        public List<FileUploadMetadata> ExistingFilesUploadMetadata;

        public List<FileUploadMetadata> ChangedFilesUploadMetadata;

        /// <summary>
        /// Removed files are listed by id only, with no metadata.
        /// </summary>
        public List<string> RemovedFileIds;
    }
}
