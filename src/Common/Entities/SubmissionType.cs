/*
 * Submission kinds numbered from 1; zero, the default, is not a defined member.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum SubmissionType
    {
        Individual = 1,
        CourseGroups = 2,
        LearnerDefinedGroups = 3
    }
}
