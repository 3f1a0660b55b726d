namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public static class PlannerColumnMappingConstants
    {
        /// <summary>
        /// A mapping of 0 adds a new column instead of targeting an existing one.
        /// </summary>
        public const int AddNewColumn = 0;
        public const int DoNotAddColumn = -1; // -1 => Not to add the column, don't copy the data in the import column
    }
}
