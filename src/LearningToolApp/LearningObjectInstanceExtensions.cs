/*
 * Deadline and date helpers for learning object instances. Dates equal to DateTime.MinValue or to
 * the MinDateTimeValue sentinel count as empty, and DateTime.MaxValue counts as infinite.
 * Comparisons drop milliseconds first, so a sentinel with different milliseconds still matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  public static class LearningObjectInstanceExtensions
  {
    [Obsolete("Only used in comparisons to cover stored data using this old value.")]
    private static readonly DateTime MinDateTimeValue = new DateTime(1900, 1, 1, 23, 59, 59);

    /// <summary>
    /// Never expired when submitting after the deadline is allowed, or when there is no deadline.
    /// Otherwise the soft grace extends the deadline: for example, a 10:00 UTC deadline with 15
    /// minutes of grace expires only after 10:15.
    /// </summary>
    public static bool IsDeadlineExpired(this LearningObjectInstance loi)
    {
      if (loi.AllowSubmitAfterDeadline)
      {
        return false;
      }

      if (loi.DeadlineUtc.HasValue)
      {
        return loi.DeadlineUtc.Value.AddMinutes(loi.SoftGraceInMinutes.GetValueOrDefault(0)) < DateTime.UtcNow;
      }

      return false;
    }

    /// <summary>
    /// Ignores both the submit-after-deadline flag and the grace period, so it can be true while
    /// IsDeadlineExpired is false.
    /// </summary>
    public static bool IsAfterDeadline(this LearningObjectInstance loi)
    {
      return loi.DeadlineUtc.HasValue && loi.DeadlineUtc < DateTime.UtcNow;
    }

    /// <summary>
    /// Not an extension method; a null value counts as empty.
    /// </summary>
    public static bool IsEmptyOrInfinite(DateTime? dateTime)
    {
      return IsEmpty(dateTime) || IsInfinite(dateTime);
    }

    public static bool IsEmptyOrInfinite(this DateTime dateTime)
    {
      return IsEmpty(dateTime) || IsInfinite(dateTime);
    }

    public static bool IsEmpty(this DateTime? dateTime)
    {
      return dateTime == null || IsEmpty(dateTime.Value);
    }

    public static bool IsEmpty(this DateTime dateTime)
    {
      // DateTime.Equals compares ticks only, so Kind has no effect on the sentinel match.
      return TruncateMilliseconds(dateTime).Equals(TruncateMilliseconds(MinDateTimeValue)) ||
             TruncateMilliseconds(dateTime).Equals(TruncateMilliseconds(DateTime.MinValue));
    }

    public static bool IsInfinite(this DateTime? dateTime)
    {
      return dateTime != null && IsInfinite(dateTime.Value);
    }

    public static bool IsInfinite(this DateTime dateTime)
    {
      return TruncateMilliseconds(dateTime).Equals(TruncateMilliseconds(DateTime.MaxValue));
    }

    /// <summary>
    /// Relabelling the value as Unspecified lets ConvertTimeFromUtc treat it as UTC even when it is
    /// marked Local. An unknown zone id throws from FindSystemTimeZoneById.
    /// </summary>
    public static DateTime ConvertToLocalTime(this DateTime dateTime, string windowsTimeZoneId)
    {
      var unspecifiedDateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
      return unspecifiedDateTime.ToLocalTime(windowsTimeZoneId);
    }

    private static DateTime TruncateMilliseconds(this DateTime dateTime)
    {
      return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0, dateTime.Kind);
    }

    private static DateTime ToLocalTime(this DateTime dateTime, string windowsTimeZoneId)
    {
      var timezone = TimeZoneInfo.FindSystemTimeZoneById(windowsTimeZoneId);
      return TimeZoneInfo.ConvertTimeFromUtc(dateTime, timezone);
    }

    private static bool IsNullDuration(DateTime? @from, DateTime? to)
    {
      return @from == null && to == null;
    }

    public static bool IsDeadlineEmpty(this LearningObjectInstance learningObjectInstance)
    {
      return IsEmpty(learningObjectInstance.DeadlineUtc);
    }

    public static bool IsCollaborationsUsed(this LearningObjectInstance learningObjectInstance)
    {
      // A null submission type counts as not collaborative.
      return learningObjectInstance.SubmissionType != null && learningObjectInstance.SubmissionType.Value !=Alvemex.Platform.RestApi.Sdk.Common.Entities.SubmissionType.Individual;
    }
  }
}
