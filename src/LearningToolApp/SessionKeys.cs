/*
 * Fixed key strings, each equal to its constant's name. As consts they are compiled into callers,
 * so changing a value means rebuilding callers in other assemblies, or keys written and read by
 * different builds will no longer match.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
    public static class SessionKeys
    {
        public const string ApiSession = "ApiSession";
        public const string ApiSessionId = "ApiSessionId";
        public const string Permissions = "Permissions";
        public const string UserInfo = "UserInfo";
        public const string OpenedFromCourse = "OpenedFromCourse";
        public const string SupportVersioning = "SupportVersioning";
        public const string ReadOnly = "ReadOnly";
        public const string OpenedForPreview = "OpenedForPreview";
    }
}
