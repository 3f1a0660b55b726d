namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System.Linq;
    using System.Configuration;

    /// <summary>
    /// Default application settings.
    /// </summary>
    public class DefaultSettings : IApplicationSettings
    {
        /// <summary>
        /// Gets shared secret.
        /// </summary>
        public string SharedSecret
        {
            get
            {
                // Returns null when the key is absent; no error is raised here.
                return ConfigurationManager.AppSettings["SharedSecret"];
            }
        }

        /// <summary>
        /// Gets application key.
        /// </summary>
        public virtual string ApplicationKey
        {
            get
            {
                return ConfigurationManager.AppSettings["ApplicationKey"];
            }
        }

        /// <summary>
        /// Gets a value indicating whether to retrieve school information from the platform.
        /// </summary>
        public bool RetrieveSchoolInfo
        {
            get
            {
                bool result;
                // A missing or unparsable value, such as "yes", falls back to false. TryParse
                // accepts "true" and "false" in any letter case.
                if (bool.TryParse(ConfigurationManager.AppSettings["RetrieveSchoolInfo"], out result))
                {
                    return result;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets url lifetime.
        /// </summary>
        public int RequestLifetimeInMinutes
        {
            get
            {
                var val = ConfigurationManager.AppSettings["RequestLifetimeInMinutes"];
                // Unlike the other settings, a missing or empty value throws instead of
                // defaulting. The check repeats on every read.
                if (string.IsNullOrEmpty(val))
                {
                    throw new ConfigurationErrorsException("RequestLifetimeInMinutes was not found in appSettings.");
                }

                int intVal;
                // Text that is not an integer, such as "1.5", throws. Zero and negative values
                // pass through unchanged.
                if (!int.TryParse(val, out intVal))
                {
                    throw new ConfigurationErrorsException("RequestLifetimeInMinutes must be valid integer number.");
                }

                return intVal;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultSettings" /> class.
        /// </summary>
        public DefaultSettings()
        {

        }
    }
}
