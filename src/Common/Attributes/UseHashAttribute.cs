/*
 * Declares an attribute for properties only, carrying one settable string Key and nothing else.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class UseHashAttribute : Attribute
    {
        public string Key { get; set; }
    }
}
