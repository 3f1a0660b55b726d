/*
 * Byte-backed user role enum with Undefined as the zero default.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum UserRole : byte
    {
        Undefined = 0,
        Guest = 1,
        Learner = 2,
        Staff = 3
    }
}
