namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum SharingScope : byte
    {
        /// <summary>
        /// None is zero, so an unset scope reads as no sharing.
        /// </summary>
        None = 0,
        School = 1, // sharing is restricted to my school
        Site = 2, // sharing is restricted to my site
        Community = 3, // available to all communities
        Custom = 4 // custom list of communities that I have chosen
    }
}
