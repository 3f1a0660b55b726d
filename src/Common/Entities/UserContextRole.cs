/*
 * Context role enum numbered 1 to 8; the default zero matches no member.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum UserContextRole
    {
        Member = 1,
        Learner = 2,
        Instructor = 3,
        ContentDeveloper = 4,
        Manager = 5,
        Mentor = 6,
        Administrator = 7,
        TeachingAssistant = 8
    }
}
