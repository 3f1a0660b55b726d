/*
 * Serializable user profile holding identity, two time zone ids, locale and display preferences,
 * five paired custom id and value strings, customer and schools, and role data typed by the
 * UserRole, UserContextRole and HtmlCodeLevel enums. When unset, the enum properties keep their
 * zero value: Undefined for Role, HighlyRestricted for AllowedHtmlCodeLevel, and for ContextRole a
 * zero that matches no defined member.
 */
using System;
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [Serializable]
    public class UserInfo
    {
        public int UserId { get; set; }

        public int PersonId { get; set; }

        /// <summary>
        /// Two time zone forms are carried side by side, and nothing here keeps them in step.
        /// </summary>
        public string WindowsTimeZoneId { get; set; }

        public string OlsonTimeZoneId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public string SyncKey { get; set; }

        public string Mobile { get; set; }

        public string Locale { get; set; }

        public string Language { get; set; }

        public bool Use12HTimeFormat { get; set; }

        public bool Accessibility { get; set; }

        public string Encoding { get; set; }

        public string Custom1Id { get; set; }

        public string Custom2Id { get; set; }

        public string Custom3Id { get; set; }

        public string Custom4Id { get; set; }

        public string Custom5Id { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public string Custom4 { get; set; }

        public string Custom5 { get; set; }

        public int CustomerId { get; set; }

        /// <summary>
        /// Null until set, because nothing in this class creates the list.
        /// </summary>
        public List<SchoolInfo> Schools { get; set; }

        public UserRole Role { get; set; }

        public UserContextRole ContextRole { get; set; }

        public HtmlCodeLevel AllowedHtmlCodeLevel { get; set; }

        public string CountryCode { get; set; }

        public bool IsExtensionManager { get; set; }

        public short EducationSegment { get; set; }

        public int? XitiEstablishmentId { get; set; }

        public int? XitiCollectiviteId { get; set; }

        public int? XitiProfileId { get; set; }
    }
}
