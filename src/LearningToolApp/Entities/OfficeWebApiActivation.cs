/*
 * Activation levels, with None as 0, ViewOnly as 1 and ViewEdit as 2.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public enum OfficeWebApiActivation
    {
        None,
        ViewOnly,
        ViewEdit
    }
}
