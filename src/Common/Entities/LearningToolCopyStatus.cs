namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    /// <summary>
    /// No member is 0, so a default-initialized value matches none of these names.
    /// </summary>
    public enum LearningToolCopyStatus
    {
        None = 1, // 1 is the Success(OK) and 0 to default enum value
        InProgress = 2,
        Completed = 3,
        Failed = 4
    }
}
