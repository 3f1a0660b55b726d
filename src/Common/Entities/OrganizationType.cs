namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    /// <summary>
    /// Enum that indicates what kind of organization (e.g. school) we're dealing with.
    /// </summary>
    public enum OrganizationType : byte
    {
        Undefined, // this value (which equals to 0) is used as an initial value when a new instance of OrganizationInfo class is created, because enum always have to be initialized with one of defined values, we use 0 here
        /// <summary>
        /// Members are numbered implicitly, so Site is 1 and School is 2. Add new members only at
        /// the end.
        /// </summary>
        Site,
        School
    }
}
