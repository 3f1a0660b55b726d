/*
 * Extends the instance user with one report row: the chosen assessment item and status item, a
 * read count, score, simple status, comment, attempt details, review time and reviewer, and
 * collaboration id. Most report fields are nullable, so null marks a value that has not been
 * given.
 */
using System;
using System.Collections.Generic;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectInstanceUserReports : List<LearningObjectInstanceUserReport>
    {
    }

    public class LearningObjectInstanceUserReport : LearningObjectInstanceUser
    {
        /// <summary>
        /// Declares its own OrderBy, which hides the base class enum of the same name; it keeps the
        /// base numbers 0 to 2 and adds keys 3 to 9 for the report columns.
        /// </summary>
        public enum OrderBy : int
        {
            None = 0,
            FirstName = 1,
            LastName = 2,
            AssessmentItemTitle = 3,
            NumberOfTimesRead = 4,
            AssessmentStatusItemTitle = 5,
            /// <summary>
            /// Kept at 6 so that the later members stay at 7, 8 and 9; its obsolete message points
            /// to Score.
            /// </summary>
            [Obsolete("Replaced with Score")]
            SimplePercentScore = 6,
            SimpleStatus = 7,
            Score = 8,
            Reviewed = 9
        }

        public int? AssessmentItemId { get; set; }
        public string AssessmentItemTitle { get; set; }
        public int NumberOfTimesRead { get; set; }
        public int? AssessmentStatusItemId { get; set; }
        public string AssessmentStatusItemTitle { get; set; }

        [Obsolete("Replaced with Score")]
        public double? SimplePercentScore { get; set; }

        public double? Score { get; set; }
        public SimpleStatusType? SimpleStatus { get; set; }
        public string Comment { get; set; }
        public int? NumberOfAttemptsTaken { get; set; }
        public int? AttemptId { get; set; }
        public DateTime? Reviewed { get; set; }
        public int? ReviewedBy { get; set; }
        public int? CollaborationId { get; set; }

        public bool HasUpdatedLearningObjectiveAssessments { get; set; }

    }

}
