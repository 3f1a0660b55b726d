using System;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    /// <summary>
    /// The contract name and namespace, not the class name, identify this type when serialized, so
    /// renaming the class leaves the wire form unchanged. Renaming a property changes its element
    /// name, and members are written even when null or zero.
    /// </summary>
    [DataContract(Name = "LearningObjectInstanceUserReportCommentOnCommentStructure", Namespace = "http://alvemex.com/restsdk/2016/07/")]
    public class LearningObjectInstanceUserReportCommentOnComment
    {
        /// <summary>
        /// User generated content for the comment.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public string CommentText { get; set; }
        /// <summary>
        /// A sync key provided by the client to identify the comment.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public string CommentSyncKey { get; set; }

        /// <summary>
        /// Last modification time for the comment.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public DateTime ModifiedUtc { get; set; }
        /// <summary>
        /// Operating user Id of the comment.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public int UserId { get; set; }
        /// <summary>
        /// Initializes a new instance of LearningObjectInstanceUserReportCommentOnComment Structure.
        /// </summary>
        public LearningObjectInstanceUserReportCommentOnComment()
        {
        }
    }
}
