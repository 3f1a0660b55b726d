using System;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public partial interface ILearningObjectInstance
    {
        DateTime? DeadlineUtc { get; set; }
        int? SoftGraceInMinutes { get; set; }
        bool AllowSubmitAfterDeadline { get; set; }
        DateTime? ActiveFromUtc { get; set; }
        DateTime? ActiveToUtc { get; set; }
    }

    /// <summary>
    /// ActiveFromUtc and ActiveToUtc use sentinels: DateTime.MinValue and the 1900 value count as
    /// empty, DateTime.MaxValue as infinite. Null on both ends means no span at all.
    /// </summary>
    public class LearningObjectInstance : ILearningObjectInstance
    {
        public const int DefaultSoftGraceInMinutes = 5;

        [Obsolete("Only used in comparisons to cover stored data using this old value.")]
        static readonly DateTime MinDateTimeValue = new DateTime(1900, 1, 1, 23, 59, 59);

        public int LearningObjectInstanceId { get; set; }
        public int LearningObjectId { get; set; }
        public string Title { get; set; }
        public DateTime? DeadlineUtc { get; set; }

        /// <summary>
        /// This setting is connected to the deadline and lets the user continue for n last minutes after the deadline has expired.
        /// </summary>
        public int? SoftGraceInMinutes { get; set; }

        /// <summary>
        /// This setting is connected to the deadline and lets the user blatantly continue even after the last minutes in the soft grace (if set) has expired.
        /// Note that there might be a hard grace before and after deadline on database level. 
        /// Not be used from client.
        /// </summary>
        public bool AllowSubmitAfterDeadline { get; set; }

        /// <summary>
        /// This setting is connected to active time span and defines the start.
        /// </summary>
        public DateTime? ActiveFromUtc { get; set; }

        /// <summary>
        /// This setting is connected to active time span and defines the end.
        /// </summary>
        public DateTime? ActiveToUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
        public string ModifiedByPersonName { get; set; }
        public DateTime CreatedUtc { get; set; }
        public int CreatedByUserId { get; set; }
        public bool? IsObligatory { get; set; }
        public int? AssessmentId { get; set; }
        public int? AssessmentStatusId { get; set; }
        public bool? IsAssessmentVisible { get; set; }

        public string CourseId { get; set; }
        public string CourseCode { get; set; }
        public string CourseTitle { get; set; }
        public string CourseSyncKey { get; set; }
        public int CourseOrganisationID { get; set; }
        public string CourseOrganisationSyncKey { get; set; }

        public double? MaxScore { get; set; }

        public bool? UseScore
        {
            // Null when no assessment is chosen; otherwise true only for the score assessment.
            get { return AssessmentId.HasValue ? (AssessmentId == AssessmentConstants.ScoreAssessmentId) : (bool?) null; }
        }

        public SubmissionType? SubmissionType { get; set; }

        public bool UsePlagiarism { get; set; }

        public bool UseAnonymousSubmission { get; set; }

        public bool HasLearningObjectiveAssessmentCriteria { get; set; }
        public bool CanAssessLearningObjectives { get; set; }

        /// <summary>
        /// Determines if the active time span is currently active
        /// </summary>
        public bool IsActive()
        {
            // With no span set at all, the instance counts as inactive, not always active.
            if (IsNullDuration(ActiveFromUtc, ActiveToUtc))
            {
                return false;
            }

            // A single missing end is open: a null start counts from the beginning, and a null end
            // never runs out.
            var from = ActiveFromUtc ?? DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            var to = ActiveToUtc ?? DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
            var now = DateTime.UtcNow;
            // The end is exclusive. After Deactivate (both ends MinValue) this is always false;
            // after Activate (MinValue to MaxValue) it is always true. Kind is ignored in these
            // comparisons.
            var isNowWithinTimespan = now >= from && now < to;
            return isNowWithinTimespan;
        }

        public bool HasActivationTimeInTimespan()
        {
            // True only when at least one end is a real date. Activate and Deactivate both leave
            // this false, since all their ends are sentinels.
            return !IsNullDuration(ActiveFromUtc, ActiveToUtc) && (!IsEmptyOrInfinite(ActiveFromUtc) || !IsEmptyOrInfinite(ActiveToUtc));
        }

        public bool IsCurrentlyActiveInTimespan()
        {
            // Unlike IsActive, the end is inclusive here. A null start fails the <= comparison, so
            // IsEmpty lets it through.
            return HasActivationTimeInTimespan() && (ActiveFromUtc <= DateTime.UtcNow || IsEmpty(ActiveFromUtc)) && (ActiveToUtc >= DateTime.UtcNow || IsInfinite(ActiveToUtc));
        }

        bool IsEmptyOrInfinite(DateTime? dateTime)
        {
            return IsEmpty(dateTime) || IsInfinite(dateTime);
        }

        bool IsEmpty(DateTime? dateTime)
        {
            // Compared at whole seconds, and Equals ignores Kind. So 1900-01-01 23:59:59.400
            // stored as Utc still counts as empty.
            return (!dateTime.HasValue || TruncateMilliseconds(dateTime.Value).Equals(TruncateMilliseconds(MinDateTimeValue)) || TruncateMilliseconds(dateTime.Value).Equals(TruncateMilliseconds(DateTime.MinValue)));
        }

        bool IsNullDuration(DateTime? from, DateTime? to)
        {
            return (!from.HasValue && !to.HasValue);
        }

        bool IsInfinite(DateTime? dateTime)
        {
            // DateTime.MaxValue is 9999-12-31 23:59:59.9999999; after truncation, any value in
            // that last second counts as infinite.
            return (dateTime.HasValue && (TruncateMilliseconds(dateTime.Value).Equals(TruncateMilliseconds(DateTime.MaxValue))));
        }

        DateTime TruncateMilliseconds(DateTime dateTime)
        {
            // Drops every tick below one second, not just milliseconds, and keeps Kind.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0, dateTime.Kind);
        }

        /// <summary>
        /// Deactivation done by setting from/to to min.
        /// </summary>
        public void Deactivate()
        {
            // Both ends at MinValue give an empty interval, so IsActive is false while the fields
            // are not null.
            ActiveFromUtc = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            ActiveToUtc = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
        }
        /// <summary>
        /// Activation done by setting from/to to min/max.
        /// </summary>
        public void Activate()
        {
            ActiveFromUtc = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            ActiveToUtc = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
        }

        /// <summary>
        /// Converts to UTC with help from client TimeZoneID (win)
        /// </summary>
        public void SetTimeSpanFromLocalTime(DateTime startDate, DateTime endDate, string windowsTimeZoneId)
        {
            // An empty start is stored as the 1900 value and an empty end as DateTime.MinValue;
            // neither is shifted by the time zone.
            ActiveFromUtc = DefineDateTimeFromInput(startDate == DateTime.MinValue ? MinDateTimeValue : startDate, windowsTimeZoneId);
            ActiveToUtc = DefineDateTimeFromInput(endDate, windowsTimeZoneId);
        }

        private DateTime DefineDateTimeFromInput(DateTime inputDateTime, string windowsTimeZoneId)
        {
            // Sentinels keep their exact value and are only marked as Utc, so IsEmpty and
            // IsInfinite still recognise them once stored.
            if (IsEmpty(inputDateTime) || IsInfinite(inputDateTime))
            {
                return DateTime.SpecifyKind(inputDateTime, DateTimeKind.Utc);
            }

            // ConvertTimeToUtc throws when a Local or Utc kind disagrees with the given zone;
            // Unspecified is read as time in that zone.
            var dateTime = DateTime.SpecifyKind(inputDateTime, DateTimeKind.Unspecified);
            return ToUniversalTime(dateTime, windowsTimeZoneId);
        }

        DateTime ToUniversalTime(DateTime dateTime, string windowsTimeZoneId)
        {
            // An unknown id throws TimeZoneNotFoundException. A local time skipped by a
            // daylight-saving change throws ArgumentException in ConvertTimeToUtc.
            var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(windowsTimeZoneId);
            return TimeZoneInfo.ConvertTimeToUtc(dateTime, timeZoneInfo);
        }

        /// <summary>
        /// Converts to UTC with help from client TimeZoneID (win)
        /// </summary>
        public void SetUtcDeadlineFromLocalTime(DateTime deadline, string windowsTimeZoneId)
        {
            // Unlike the active span, no sentinel value is passed through here; every deadline is
            // converted.
            deadline = DateTime.SpecifyKind(deadline, DateTimeKind.Unspecified);
            DeadlineUtc = ToUniversalTime(deadline, windowsTimeZoneId);
        }
    }   
}
