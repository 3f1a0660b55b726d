namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Reflection functions
    /// </summary>
    internal static class ReflectionHelper
    {
        /// <summary>
        /// Gets all public, writable, instance properties from TRequestParams minus implemented from IRequestParams interface
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams interface</typeparam>
        /// <returns>Enumerable of all public, writable, instance properties from TRequestParams minus implemented from IRequestParams interface</returns>
        public static IEnumerable<PropertyInfo> GetProperties<TRequestParams>()
            where TRequestParams : IRequestParams
        {
            var type = typeof(TRequestParams);
            var allProps = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
            // DeclaredOnly limits this to members declared on IRequestParams itself.
            var paramsProps = typeof(IRequestParams).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

            // Except compares by name only, so any property named like an interface member is
            // removed whatever its declaring type. The result is also distinct by name.
            return allProps.Where(property => property.CanWrite).Except(paramsProps, new PropertyInfoEqualityComparer());
        }

        /// <summary>
        /// Gets all public, writable, instance properties from TRequestParams minus implemented from IRequestParams interface
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams interface</typeparam>
        /// <param name="requestParams">Instance of request param object implmenting IRequestParams interface</param>
        /// <returns>Enumerable of all public, writable, instance properties from TRequestParams minus implemented from IRequestParams interface</returns>
        public static IEnumerable<PropertyInfo> GetProperties<TRequestParams>(TRequestParams requestParams)
            where TRequestParams : IRequestParams
        {
            // Uses the runtime type, so properties of a derived instance are included even when
            // TRequestParams is a base type.
            var type = requestParams.GetType();
            var allProps = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty);
            var paramsProps = typeof(IRequestParams).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

            return allProps.Where(property => property.CanWrite).Except(paramsProps, new PropertyInfoEqualityComparer());
        }

        /// <summary>
        /// Gets the first attribute of type TAttribute.
        /// </summary>
        /// <typeparam name="TAttribute">Type implementing Attribute class</typeparam>
        /// <param name="prop">Proprty info holding attribute</param>
        /// <returns>First attribute of type TAttribute.</returns>
        public static TAttribute GetAttribute<TAttribute>(this PropertyInfo prop)
            where TAttribute : Attribute
        {
            // Inherited attributes count. Returns null when the property has none of this type.
            return prop.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault() as TAttribute;
        }        

        private class PropertyInfoEqualityComparer : IEqualityComparer<PropertyInfo>
        {
            /// <summary>
            /// Two properties are equal when both are null or when they share a name; property type
            /// and declaring class are ignored.
            /// </summary>
            public bool Equals(PropertyInfo x, PropertyInfo y)
            {
                if ((x == null) && (y == null))
                {
                    return true;
                }

                if ((x != null) && (y != null) && (x.Name == y.Name))
                {
                    return true;
                }

                return false;
            }

            public int GetHashCode(PropertyInfo obj)
            {
                return obj.ToString().ToLower().GetHashCode();
            }
        }
    }
}
