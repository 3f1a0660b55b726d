/*
 * Declares a marker attribute with no data that can only be placed on properties.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MakeLowerCaseAttribute : Attribute
    {
    }
}
