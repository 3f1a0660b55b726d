/*
 * Holds the parameters of a learning tool view request: page and session, object and instance ids,
 * the user's identity and contact data, locale, time zone and display options, license ids,
 * customer, permissions and role, a timestamp and signature, and several launch flags. It
 * implements ILearningToolRequestParams, and many of its properties carry MakeLowerCase, but the
 * class itself does no lowercasing or checking.
 */
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Attributes;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    public sealed class ViewLearningToolRequestParams : ILearningToolRequestParams
    {
        public string PageUrl { get; set; }
        public string ApiSessionId { get; set; }
        public int? LearningObjectId { get; set; }
        public int? LearningObjectInstanceId { get; set; }

        public string Version { get; set; }

        public int? UserId { get; set; }

        [MakeLowerCase]
        public int? PersonId { get; set; }

        /// <summary>
        /// Two time zone ids are carried together: a Windows id, which is the form the
        /// LearningObjectInstance conversion methods take, and an Olson id.
        /// </summary>
        public string WindowsTimeZoneId { get; set; }

        public string OlsonTimeZoneId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

        [MakeLowerCase]
        public string Email { get; set; }

        [MakeLowerCase]
        public string SyncKey { get; set; }

        [MakeLowerCase]
        public string Mobile { get; set; }

        public string Locale { get; set; }
        public string Language { get; set; }
        public bool? Use12HTimeFormat { get; set; }
        public bool? Accessibility { get; set; }

        public string Encoding { get; set; }

        [MakeLowerCase]
        public string Custom1Id { get; set; }

        [MakeLowerCase]
        public string Custom2Id { get; set; }

        [MakeLowerCase]
        public string Custom3Id { get; set; }

        [MakeLowerCase]
        public string Custom4Id { get; set; }

        [MakeLowerCase]
        public string Custom5Id { get; set; }

        [MakeLowerCase]
        public string Custom1 { get; set; }

        [MakeLowerCase]
        public string Custom2 { get; set; }

        [MakeLowerCase]
        public string Custom3 { get; set; }

        [MakeLowerCase]
        public string Custom4 { get; set; }

        [MakeLowerCase]
        public string Custom5 { get; set; }

        /// <summary>
        /// Both license values are comma-separated strings; LicenseHelper reads query string keys
        /// with these same names and pairs them by position.
        /// </summary>
        public string LicenseIds { get; set; }

        public string ExternalLicenseIds { get; set; }

        public string SchoolId { get; set; }

        public int? CustomerId { get; set; }

        public LearningObjectInstancePermissions? Permissions { get; set; }

        public bool? ReadOnly { get; set; }

        public UserRole? Role { get; set; }

        /// <summary>
        /// Unlike Role, ContextRole is not nullable, so it always holds a value, which is the
        /// enum's default when nothing sets it.
        /// </summary>
        public UserContextRole ContextRole { get; set; }

        /// <summary>
        /// Timestamp and Signature are plain strings here, and nothing in this class reads or
        /// checks them.
        /// </summary>
        public string Timestamp { get; set; }

        public string Signature { get; set; }

        [MakeLowerCase]
        public HtmlCodeLevel AllowedHtmlCodeLevel { get; set; }

        [MakeLowerCase]
        public int? UserReportId { get; set; }

        [MakeLowerCase]
        public bool? IsCommonAddPageUsed { get; set; }

        [MakeLowerCase]
        public string ExtraQueryParams { get; set; }

        /// <summary>
        /// Bools that are not nullable, such as this one, are false when unset, while the bool?
        /// fields stay null to mean the value was not given.
        /// </summary>
        public bool OpenedFromCourse { get; set; }

        [MakeLowerCase]
        public string CountryCode { get; set; }

        [MakeLowerCase]
        public bool IsExtensionManager { get; set; }

        /// <summary>
        /// Stored as a byte, so its values range from 0 to 255.
        /// </summary>
        [MakeLowerCase]
        public byte EducationSegment { get; set; }

        public bool OpenedFromVersionUpdate { get; set; }

        [MakeLowerCase]
        public bool? SupportsVersioning { get; set; }

        [MakeLowerCase]
        public int? XitiEstablishmentId { get; set; }

        [MakeLowerCase]
        public int? XitiCollectiviteId { get; set; }

        [MakeLowerCase]
        public int? XitiProfileId { get; set; }

        [MakeLowerCase]
        public bool OpenedForPreview { get; set; }
    }
}
