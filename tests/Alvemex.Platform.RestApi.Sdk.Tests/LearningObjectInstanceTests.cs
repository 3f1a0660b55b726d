/*
 * Fixes LearningObjectInstance's rules for activation, local-time conversion, deadlines and
 * collaborations, plus the assessment status finders and Open Graph tags. All tests use in-memory
 * objects except the Open Graph one, which runs on a Browser page.
 */
namespace Alvemex.Platform.RestApi.Sdk.Tests
{
    using System;
    using System.Linq;
    using System.Web.UI.HtmlControls;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Embed;
    using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;
    using Xunit;

    public class LearningObjectInstanceTests
    {
        /// <summary>
        /// Oslo time is UTC+1 in winter and UTC+2 in summer; the expected UTC hours below depend on
        /// both offsets.
        /// </summary>
        private const string Oslo = "Europe/Oslo";

        [Fact]
        public void ActivationFollowsTheActiveTimespan()
        {
            var instance = new LearningObjectInstance();
            // A new instance is inactive and has no activation time.
            Assert.False(instance.IsActive());
            Assert.False(instance.HasActivationTimeInTimespan());

            // Activate makes it active without putting a time into the timespan.
            instance.Activate();
            Assert.True(instance.IsActive());
            Assert.False(instance.HasActivationTimeInTimespan());

            instance.Deactivate();
            Assert.False(instance.IsActive());

            // A start an hour ago with no end counts as active and as having an activation time.
            // IsCurrentlyActiveInTimespan still needs an end, and a Utc-kind DateTime.MaxValue
            // satisfies it.
            instance.ActiveFromUtc = DateTime.UtcNow.AddHours(-1);
            instance.ActiveToUtc = null;
            Assert.True(instance.IsActive());
            Assert.True(instance.HasActivationTimeInTimespan());
            Assert.False(instance.IsCurrentlyActiveInTimespan());

            instance.ActiveToUtc = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
            Assert.True(instance.IsCurrentlyActiveInTimespan());

            // A start an hour ahead makes it inactive again, even with an open end.
            instance.ActiveFromUtc = DateTime.UtcNow.AddHours(1);
            Assert.False(instance.IsActive());
            Assert.False(instance.IsCurrentlyActiveInTimespan());
        }

        [Fact]
        public void LocalTimesAreConvertedToUtcInTheUsersTimeZone()
        {
            var instance = new LearningObjectInstance();

            // 08:00 local becomes 07:00 UTC in winter and 06:00 UTC in summer. The 12:00 summer
            // deadline becomes 10:00 UTC, and ConvertToLocalTime maps it back to 12:00.
            instance.SetTimeSpanFromLocalTime(new DateTime(2026, 1, 10, 8, 0, 0), new DateTime(2026, 6, 10, 8, 0, 0), Oslo);
            instance.SetUtcDeadlineFromLocalTime(new DateTime(2026, 6, 11, 12, 0, 0), Oslo);

            Assert.Equal(new DateTime(2026, 1, 10, 7, 0, 0), instance.ActiveFromUtc);
            Assert.Equal(new DateTime(2026, 6, 10, 6, 0, 0), instance.ActiveToUtc);
            Assert.Equal(new DateTime(2026, 6, 11, 10, 0, 0), instance.DeadlineUtc);
            Assert.Equal(new DateTime(2026, 6, 11, 12, 0, 0), instance.DeadlineUtc.Value.ConvertToLocalTime(Oslo));

            // MinValue and MaxValue come back as the empty and infinite markers, so the instance
            // has no activation time.
            instance.SetTimeSpanFromLocalTime(DateTime.MinValue, DateTime.MaxValue, Oslo);

            Assert.True(instance.ActiveFromUtc.IsEmpty());
            Assert.True(instance.ActiveToUtc.IsInfinite());
            Assert.False(instance.HasActivationTimeInTimespan());
        }

        [Fact]
        public void DeadlineExpiresAfterTheSoftGraceUnlessSubmittingAfterItIsAllowed()
        {
            // A deadline three minutes past is expired when there is no grace.
            var instance = new LearningObjectInstance { DeadlineUtc = DateTime.UtcNow.AddMinutes(-3) };
            Assert.True(instance.IsAfterDeadline());
            Assert.True(instance.IsDeadlineExpired());

            // The default soft grace reaches past those three minutes, so the deadline is no
            // longer expired.
            instance.SoftGraceInMinutes = LearningObjectInstance.DefaultSoftGraceInMinutes;
            Assert.False(instance.IsDeadlineExpired());

            instance.SoftGraceInMinutes = null;
            // With no grace, AllowSubmitAfterDeadline on its own also keeps the instance open.
            instance.AllowSubmitAfterDeadline = true;
            Assert.False(instance.IsDeadlineExpired());

            // With no deadline, nothing is after or expired, and the deadline counts as empty.
            var noDeadline = new LearningObjectInstance();
            Assert.False(noDeadline.IsAfterDeadline());
            Assert.False(noDeadline.IsDeadlineExpired());
            Assert.True(noDeadline.IsDeadlineEmpty());
            // A time half a second before the end of that 1900 day still counts as empty or
            // infinite; an ordinary present-day date does not.
            Assert.True(new DateTime(1900, 1, 1, 23, 59, 59, 500).IsEmptyOrInfinite());
            Assert.False(new DateTime(2026, 1, 1).IsEmptyOrInfinite());
        }

        [Fact]
        public void CollaborationsAreUsedForGroupSubmissionsOnly()
        {
            // Only the group submission types turn collaborations on; a default instance and
            // Individual do not.
            Assert.False(new LearningObjectInstance().IsCollaborationsUsed());
            Assert.False(new LearningObjectInstance { SubmissionType = SubmissionType.Individual }.IsCollaborationsUsed());
            Assert.True(new LearningObjectInstance { SubmissionType = SubmissionType.CourseGroups }.IsCollaborationsUsed());
            Assert.True(new LearningObjectInstance { SubmissionType = SubmissionType.LearnerDefinedGroups }.IsCollaborationsUsed());
        }

        [Fact]
        public void AssessmentStatusItemsAreFoundByKindAndId()
        {
            // There is one item of each kind, so each finder has exactly one match. GetById(null)
            // and an empty list both return null.
            var items = new AssessmentStatusItems
            {
                new AssessmentStatusItem { AssessmentStatusItemId = 1, NotSubmitted = true },
                new AssessmentStatusItem { AssessmentStatusItemId = 2, Submitted = true },
                new AssessmentStatusItem { AssessmentStatusItemId = 3, Completed = true }
            };

            Assert.Equal(2, items.GetSubmitted().AssessmentStatusItemId);
            Assert.Equal(1, items.GetNotSubmitted().AssessmentStatusItemId);
            Assert.Equal(3, items.GetById(3).AssessmentStatusItemId);
            Assert.Null(items.GetById(null));
            Assert.Null(new AssessmentStatusItems().GetSubmitted());
        }

        [Fact]
        public void OpenGraphTagsAreAddedToThePagesHead()
        {
            // Description is blank, and no description tag appears in the expected list.
            var tags = new OGPMetaTags { Title = "Quiz", Description = " ", Url = "https://tool.example/q/1", ImageUrl = "https://tool.example/q.png", SiteName = "Tool" };
            string[] secure = null, plain = null;
            // Names each meta tag by its property attribute, or by Name when it has none, e.g.
            // og:title=Quiz.
            Func<HtmlHead, string[]> read = head => head.Controls.OfType<HtmlMeta>()
                .Select(meta => (meta.Attributes["property"] ?? meta.Name) + "=" + meta.Content).ToArray();

            Assert.Null(new Browser().Run("http://tool.example/Embed.aspx", page =>
            {
                // Each page gets its own HtmlHead, which read then lists through page.Header.
                page.Controls.Add(new HtmlHead());
                tags.AddToPage(page, true);
                secure = read(page.Header);
            }));
            Assert.Null(new Browser().Run("http://tool.example/Embed.aspx", page =>
            {
                page.Controls.Add(new HtmlHead());
                tags.AddToPage(page, false);
                plain = read(page.Header);
            }));

            Assert.Equal(
                new[]
                {
                    "twitter:card=summary", "og:site_name=Tool", "title=Quiz", "og:title=Quiz", "twitter:title=Quiz",
                    "og:url=https://tool.example/q/1", "twitter:url=https://tool.example/q/1",
                    "og:image=https://tool.example/q.png", "twitter:image=https://tool.example/q.png", "og:image:secure_url=https://tool.example/q.png"
                },
                secure);
            // With secure false the tags match exactly, except the last one, og:image:secure_url,
            // which is left out.
            Assert.Equal(secure.Take(secure.Length - 1), plain);
        }
    }
}
