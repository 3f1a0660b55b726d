/*
 * Fixed error texts for missing request inputs: session id or an expired session, learning object
 * and instance ids, version, language and permissions. Being const, the strings are compiled into
 * callers, so callers in other assemblies need a rebuild after a change.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    public static class ErrorMessages
    {
        public const string SessionIdNotSpecified = "SessionId is not specified or session is expired.";
        public const string LearningObjectIdNotSpecified = "Learning Object Id is not specified.";
        public const string LearningObjectInstanceIdNotSpecified = "Learning Object Instance Id is not specified.";
        public const string VersionNotSpecified = "Version is not specified.";
        public const string LanguageNotSpecified = "Language is not specified.";
        public const string PermissionsNotSpecified = "Permissions are not specified.";
    }
}
