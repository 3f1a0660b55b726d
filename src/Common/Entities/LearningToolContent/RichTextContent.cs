using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities.LearningToolContent
{
    /// <summary>
    /// This is being used like a wrapper to the actual content until the ServiceStack Serializer gets replaced.
    /// This is to handle the backwards compatibility, otherwise it will receive Text with the old format.
    /// This class can be removed after R68
    /// </summary>
    [Obsolete("Handle backwards compatibility. Will be removed after R68")]
    [Serializable]
    public class RichTextContent : BaseLearningToolContent
    {
        /// <summary>
        /// The text to be displayed to the user.
        /// This is preserved for the backwards compatibility. 
        /// For the new Content handling the RichTextWithAttachments class should be used.
        /// </summary>
        public string Text;
    }
}
