/*
 * The single customer setting returned by GetUnsecureCustomerSettings, which is looked up by
 * customer id alone.
 */
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class UnsecureCustomerSettings
    {
        public bool IsDateLimitEnabled { get; set; }
    }
}
