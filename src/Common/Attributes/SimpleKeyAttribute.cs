using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Attributes
{
    // ServiceStack serializer used to have SimpleKeyAttribute as it's predecessor- JsConfig. 
    [AttributeUsage(AttributeTargets.Property)]
    public class SimpleKeyAttribute : Attribute
    {
        /// <summary>
        /// Key is null unless the attribute usage sets it by name.
        /// </summary>
        public string Key { get; set; }
    }
}
