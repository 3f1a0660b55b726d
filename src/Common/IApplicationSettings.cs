namespace Alvemex.Platform.RestApi.Sdk.Common
{
    public interface IApplicationSettings
    {
        string SharedSecret { get; }

        string ApplicationKey { get; }

        /// <summary>
        /// The lifetime is counted in minutes, so 5 means five minutes.
        /// </summary>
        int RequestLifetimeInMinutes { get; }

        /// <summary>
        /// Flag for whether the School Info should be retrieved from our system.
        /// </summary>
        bool RetrieveSchoolInfo { get; }
    }
}
