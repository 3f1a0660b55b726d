/*
 * Carries per-customer settings as plain auto-properties with no defaults or checks, so until a
 * caller or deserializer fills them every bool is false, every int is zero and every string or
 * sequence is null.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class CustomerSettings
    {
        public string PlagiarismCode { get; set; }

        public string PlagiarismEmail { get; set; }

        public bool PlagiarismShowStudentName { get; set; }

        public bool UsePlagiarism { get; set; }

        public bool UsePlugins { get; set; }

        public int MaxUploadFileSize { get; set; }

        /// <summary>
        /// Typed as a sequence, so any enumerable can be assigned, and it is null unless set, so
        /// callers should check it before iterating.
        /// </summary>
        public IEnumerable<string> ForbiddenFileExtensions { get; set; }

        public string DomainHttp { get; set; }

        public bool EnableUploadFromDropbox { get; set; }

        public bool EnableUploadFromGoogleDrive { get; set; }

        public bool EnableUploadFromOneDriveForBusiness { get; set; }

        public bool IsOembedPluginEnabled { get; set; }

        public bool IsAssessIndividualsEnabled { get; set; }

        public bool IsDateLimitEnabled { get; set; }

        public bool IsSlideshowEnabled { get; set; }
        
        public int NameFormat { get; set; }

        public int OfficeWebApiActivation { get; set; }

        /// <summary>
        /// Unlike the other ints this one is nullable, so an unset value stays distinct from zero.
        /// </summary>
        public int? XitiProjectId { get; set; }

        public string Cdn { get; set; }

        public bool IsAssignmentModelAnswersEnabled { get; set; }

        public bool AllowLtiExposePersonSyncKey { get; set; }
    }
}
