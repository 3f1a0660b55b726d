/*
 * Converts request-parameter objects to and from query strings by reflection, and signs and
 * verifies them. Outbound, GetParams(object) turns each property into a case-insensitive
 * name-to-string dictionary, which QueryStringBuilder renders as a URL or a bare query. Inbound,
 * GetParams from a URL, a NameValueCollection or key/value pairs creates an instance with its
 * parameterless constructor and sets each property whose value parses through CastToPrimitiveType.
 * SignRequest stamps the UTC time before SignatureHelper computes the signature, and
 * IsSignatureValid checks the signature first and then requires the timestamp to lie within
 * keyLifeTime minutes of now, in either direction. GetIRequestParamsWithSignatureByUrl looks up a
 * concrete type by its public Url field.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;
    using System.Collections.Specialized;
    using System.Web.UI;
    using System.Linq;
    using System.Globalization;
    using System.Web;
    using System.Reflection;
    using Alvemex.Platform.RestApi.Sdk.Common.Attributes;

    /// <summary>
    /// Request parameters handler.
    /// </summary>
    public static class RequestParamsHandler
    {
        /// <summary>
        /// Gets the page url.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <returns>Page address.</returns>
        public static string GetPageUrl<TRequestParams>()
            where TRequestParams : IRequestParams
        {
            // Creates a throwaway instance only to read PageUrl, so the type needs a parameterless
            // constructor; without one, Activator throws MissingMethodException.
            return ((TRequestParams)Activator.CreateInstance(typeof(TRequestParams))).PageUrl;
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <returns>Page address</returns>
        public static string GetQueryString<TRequestParams>()
            where TRequestParams : IRequestParams
        {
            // Builds the query from a freshly constructed instance, so every property contributes
            // its initial value.
            return GetQueryString((TRequestParams)Activator.CreateInstance(typeof(TRequestParams)));
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <param name="requestParams">Instance of request params implementing IRequestParams interface.</param>
        /// <returns>Page address</returns>
        public static string GetQueryString<TRequestParams>(TRequestParams requestParams)
            where TRequestParams : IRequestParams
        {
            // An empty removal list keeps every reflected property.
            return GetQueryString(requestParams, new List<string>());
        }

        /// <summary>
        /// Gets absolute url based on hostname and settings hostname url.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <param name="requestParams">Instance of request params implementing IRequestParams interface.</param>
        /// <param name="authority">Host authority information.</param>
        /// <returns>Page address</returns>
        public static string GetAbsoluteUrl<TRequestParams>(TRequestParams requestParams, string authority)
            where TRequestParams : IRequestParams
        {
            // Property values become the query and PageUrl becomes the path.
            Dictionary<string, string> dictionaryParams = GetParams(requestParams);

            // TrimStart strips any leading '~' and '/' characters, not the literal prefix, so
            // '~/pages/a.aspx' becomes 'pages/a.aspx'. The query has no leading separator, for
            // example 'a=1&b=2', and UriBuilder adds the '?' itself.
            UriBuilder builder = new UriBuilder(authority)
            {
                Path = requestParams.PageUrl.TrimStart("~/".ToCharArray()),
                Query = RequestParamsHandler.GetQueryStringWithoutPageUrl(dictionaryParams)
            };

            return builder.Uri.AbsoluteUri;
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <param name="requestParams">Instance of request params implementing IRequestParams interface.</param>
        /// <param name="removeParams">Params removed from query string.</param>
        /// <returns>Page address</returns>
        public static string GetQueryString<TRequestParams>(TRequestParams requestParams, List<string> removeParams)
            where TRequestParams : IRequestParams
        {
            // Removal matches names case-insensitively because GetParams builds the dictionary
            // with OrdinalIgnoreCase; Remove ignores names that are not present.
            Dictionary<string, string> dictionaryParams = GetParams(requestParams);

            foreach (var removeParam in removeParams)
            {
                dictionaryParams.Remove(removeParam);
            }

            // QueryStringBuilder joins the parameters to the page URL with '?', or with '&' when
            // the URL already contains a '?'.
            return GetQueryString(requestParams.PageUrl, dictionaryParams);
        }

        /// <summary>
        /// Passing a null URL makes QueryStringBuilder return only the name=value pairs, with no
        /// leading separator.
        /// </summary>
        public static string GetQueryStringWithoutPageUrl(IEnumerable<KeyValuePair<string, string>> requestParams)
        {
            return GetQueryString(null, requestParams);
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <param name="pageUrl">The page URL.</param>
        /// <param name="requestParams">The request params.</param>
        /// <returns>Query string of TRequestParams object</returns>
        public static string GetQueryString(string pageUrl, IEnumerable<KeyValuePair<string, string>> requestParams)
        {
            // QueryStringBuilder stores keys with Dictionary.Add and its default comparer, so a
            // key that appears twice in requestParams throws ArgumentException. Empty values are
            // dropped and the remaining pairs are emitted sorted by key.
            var queryStringBuilder = new QueryStringBuilder(pageUrl);

            foreach (var requestParam in requestParams)
            {
                queryStringBuilder.AddParameter(requestParam.Key, requestParam.Value);
            }

            return queryStringBuilder.QueryString;
        }

        /// <summary>
        /// Gets the params as dictionary.
        /// </summary>
        /// <typeparam name="TRequestParams">Type implementing IRequestParams</typeparam>
        /// <param name="requestParams">Instance of request params implementing IRequestParams interface.</param>
        /// <returns>Dictionary of parameters</returns>
        public static Dictionary<string, string> GetParams<TRequestParams>(TRequestParams requestParams)
            where TRequestParams : IRequestParams
        {
            // ToDictionary throws ArgumentException when two properties resolve to the same name
            // ignoring case, for example a SimpleKey that equals another property's name.
            return ReflectionHelper.GetProperties(requestParams).ToDictionary(property =>
            {
                return GetPropertyName(property);
            }, property =>
            {
                return GetPropertyValue(property, requestParams);
            }, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// SimpleKey is applied last and so overrides MakeLowerCase. For example, a property
        /// PageIndex with MakeLowerCase yields 'pageindex', while SimpleKey("p") yields 'p' whether
        /// or not MakeLowerCase is also present.
        /// </summary>
        public static string GetPropertyName(PropertyInfo property)
        {
            var name = property.Name;
            var makeLowerCaseAttribute = property.GetAttribute<MakeLowerCaseAttribute>();
            if (makeLowerCaseAttribute != null)
            {
                name = property.Name.ToLowerInvariant();
            }

            var simpleKeyAttribute = property.GetAttribute<SimpleKeyAttribute>();
            if (simpleKeyAttribute != null)
            {
                name = simpleKeyAttribute.Key;
            }

            return name;
        }

        public static string GetPropertyValue(PropertyInfo property, object obj)
        {
            // DateTime and DateTime? both go through ToUniversalString, where null becomes an
            // empty string. Other types use Convert.ToString, which turns null into an empty
            // string. Empty values are later skipped by QueryStringBuilder.
            var value = (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                        ? ToUniversalString((DateTime?)property.GetValue(obj, null))
                        : Convert.ToString(property.GetValue(obj, null));

            var useHashAttribute = property.GetAttribute<UseHashAttribute>();

            if (useHashAttribute != null)
            {
                // A UseHash value is Base64 of its UTF-16 little-endian bytes, so 'ab' becomes
                // 'YQBiAA=='; TryConvertFromBase64 reverses this when reading.
                return Convert.ToBase64String(Encoding.Unicode.GetBytes(value));
            }

            return value;
        }

        /// <summary>
        /// Gets request params instance of TRequestParams from NameValueCollection of request from url string
        /// </summary>
        /// <typeparam name="TRequestParams">Type impelementing IRequestParams interface</typeparam>
        /// <param name="url">Url with request params.</param>
        /// <returns>Instance of TRequestParams filled with values from collection</returns>
        public static TRequestParams GetParams<TRequestParams>(string url)
            where TRequestParams : IRequestParams
        {
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }

            // Everything after the first '?' is parsed. With no '?', IndexOf returns -1 and the
            // whole string is parsed as a query, such as 'a=1&b=2'.
            return RequestParamsHandler.GetParams<TRequestParams>(HttpUtility.ParseQueryString(url.Substring(url.IndexOf("?") + 1)));
        }

        /// <summary>
        /// Gets request params instance of TRequestParams from NameValueCollection of request
        /// </summary>
        /// <typeparam name="TRequestParams">Type impelementing IRequestParams interface</typeparam>
        /// <param name="queryStringParams">Request parameters</param>
        /// <returns>Instance of TRequestParams filled with values from collection</returns>
        public static TRequestParams GetParams<TRequestParams>(NameValueCollection queryStringParams)
            where TRequestParams : IRequestParams
        {
            if (queryStringParams == null)
            {
                throw new ArgumentNullException("queryStringParams");
            }

            // A bare value such as '?flag' produces a null key, which is mapped to an empty
            // string. A key with several values reads back as one comma-joined string.
            return GetParams<TRequestParams>(queryStringParams.Cast<string>().ToDictionary(key => key ?? string.Empty, key => queryStringParams[key]));
        }

        /// <summary>
        /// Gets request params instance of TRequestParams from dictionary of request
        /// </summary>
        /// <typeparam name="TRequestParams">Type impelementing IRequestParams interface</typeparam>
        /// <param name="queryStringParams">Request parameters</param>
        /// <returns>Instance of TRequestParams filled with values from collection</returns>
        public static TRequestParams GetParams<TRequestParams>(IEnumerable<KeyValuePair<string, string>> queryStringParams)
            where TRequestParams : IRequestParams
        {
            // The pairs are rebuilt with OrdinalIgnoreCase so property names match in any case.
            // ToDictionary throws on exact duplicate keys, and the copy constructor throws on keys
            // that differ only in case.
            var queryParams = new Dictionary<string, string>(queryStringParams.ToDictionary(p => p.Key, p => p.Value), StringComparer.OrdinalIgnoreCase);

            // Properties with no matching key keep whatever the parameterless constructor set.
            var requestParams = Activator.CreateInstance<TRequestParams>();

            foreach (var property in ReflectionHelper.GetProperties<TRequestParams>())
            {
                string value;

                // When SimpleKey is present, only its key is looked up. MakeLowerCase needs no
                // handling here because the lookup already ignores case.
                var simpleKeyAttribute = property.GetAttribute<SimpleKeyAttribute>();
                if (simpleKeyAttribute == null)
                {
                    queryParams.TryGetValue(property.Name, out value);
                }
                else
                {
                    queryParams.TryGetValue(simpleKeyAttribute.Key, out value);
                }

                var useHashAttribute = property.GetAttribute<UseHashAttribute>();
                if (useHashAttribute != null)
                {
                    // A value that is not valid Base64 becomes null, which leaves the property
                    // unset.
                    value = TryConvertFromBase64(value);
                }

                // Missing and empty values skip the property rather than clearing it.
                if (!string.IsNullOrEmpty(value))
                {
                    var type = property.PropertyType;

                    // Nullable<T> is unwrapped to T here, so the plain value-type switch in
                    // CastToPrimitiveType handles these properties.
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        type = type.GetGenericArguments()[0];
                    }

                    bool castSucceeded;
                    var obj = CastToPrimitiveType(value, type, out castSucceeded);
                    // A failed parse is ignored; for example, 'abc' for an int property leaves the
                    // constructor's value.
                    if (castSucceeded)
                    {
                        property.SetValue(requestParams, obj, null);
                    }
                }
            }

            return requestParams;
        }

        /// <summary>
        /// Parses value as type and reports the outcome in castSucceeded. Enums parse
        /// case-insensitively; long, int, bool, byte, short and DateTime, nullable or plain, use
        /// TryParse; strings pass through unchanged; any other type throws ArgumentException.
        /// </summary>
        private static object CastToPrimitiveType(string value, Type type, out bool castSucceeded)
        {
            object obj;
            // Also unwraps nullable enums, because FillParmetersAndSignRequest passes declared
            // property types without unwrapping them.
            var enumType = Nullable.GetUnderlyingType(type) ?? type;
            if (enumType.IsEnum)
            {
                castSucceeded = true;
                try
                {
                    // Enum.Parse also accepts numeric strings, so '7' succeeds even when no member
                    // has the value 7. Empty or unknown names throw ArgumentException, which is
                    // reported as failure.
                    obj = Enum.Parse(enumType, value, true);
                }
                catch (ArgumentException)
                {
                    castSucceeded = false;
                    obj = null;
                }
            }
            else
            {
                // These nullable checks serve callers that pass the declared type. When parsing
                // fails, the returned default is discarded because castSucceeded is false.
                if (type.Equals(typeof(long?)))
                {
                    long result;
                    castSucceeded = long.TryParse(value, out result);
                    return result;
                }

                if (type.Equals(typeof(int?)))
                {
                    int result;
                    castSucceeded = int.TryParse(value, out result);
                    return result;
                }

                if (type.Equals(typeof(bool?)))
                {
                    bool result;
                    castSucceeded = bool.TryParse(value, out result);
                    return result;
                }

                if (type.Equals(typeof(byte?)))
                {
                    byte result;
                    castSucceeded = byte.TryParse(value, out result);
                    return result;
                }

                if (type.Equals(typeof(short?)))
                {
                    short result;
                    castSucceeded = short.TryParse(value, out result);
                    return result;
                }

                if (type.Equals(typeof(DateTime?)))
                {
                    DateTime result;
                    // DateTime.TryParse uses the current culture, unlike the invariant 's' format
                    // used for TimeStamp.
                    castSucceeded = DateTime.TryParse(value, out result);
                    return result;
                }

                // Value types outside these six type codes, such as decimal or Guid, fall through
                // to the ArgumentException below.
                if (type.IsValueType)
                {
                    var typeCode = Type.GetTypeCode(type);

                    switch (typeCode)
                    {
                        case TypeCode.Boolean:
                            {
                                bool result;
                                castSucceeded = bool.TryParse(value, out result);
                                return result;
                            }

                        case TypeCode.Int16:
                            {
                                short result;
                                castSucceeded = short.TryParse(value, out result);
                                return result;
                            }

                        case TypeCode.Int32:
                            {
                                int result;
                                castSucceeded = int.TryParse(value, out result);
                                return result;
                            }
                        case TypeCode.Byte:
                            {
                                byte result;
                                castSucceeded = byte.TryParse(value, out result);
                                return result;
                            }
                        case TypeCode.Int64:
                            {
                                long result;
                                castSucceeded = long.TryParse(value, out result);
                                return result;
                            }
                        case TypeCode.DateTime:
                            {
                                DateTime result;
                                castSucceeded = DateTime.TryParse(value, out result);
                                return result;
                            }
                    }
                }
                else if (type.Equals(typeof(string)))
                {
                    castSucceeded = true;
                    return value;
                }

                // No caller catches this, so a non-empty value for an unsupported property type
                // makes the whole parse throw.
                throw new ArgumentException("type");
            }

            // Only the enum branch reaches this line; every other branch returns directly.
            return obj;
        }

        /// <summary>
        /// Decodes values written by GetPropertyValue for UseHash properties. Null, empty or
        /// malformed Base64 input returns null, which the caller treats as a missing value.
        /// </summary>
        private static string TryConvertFromBase64(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            try
            {
                byte[] bytesToSend = Convert.FromBase64String(value);
                return Encoding.Unicode.GetString(bytesToSend);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Parse parameters from NameValueCollection to given instance of IRequestParamsWithSignature and signs request with shared secret.
        /// </summary>
        /// <param name="requestParamsWithSignatureInstance">Instance of IRequestParamsWithSignature to fill and sign</param>
        /// <param name="requestParams">Nvc with params to parse</param>
        /// <param name="sharedSecret">Shared secret string.</param>
        public static void FillParmetersAndSignRequest(IRequestParamsWithSignature requestParamsWithSignatureInstance, NameValueCollection requestParams, string sharedSecret)
        {
            // Query keys are looked up by the declared property name only; SimpleKey and UseHash
            // are not applied on this path.
            var properties = ReflectionHelper.GetProperties(requestParamsWithSignatureInstance);
            foreach (var property in properties)
            {
                var requestValue = requestParams[property.Name];
                // A missing key leaves the property unchanged. An empty string still reaches
                // CastToPrimitiveType, where it fails for numbers and enums but succeeds for
                // strings.
                if (requestValue != null)
                {
                    bool castSucceeded;
                    var value = CastToPrimitiveType(requestValue, property.PropertyType, out castSucceeded);
                    if (castSucceeded)
                    {
                        property.SetValue(requestParamsWithSignatureInstance, value, null);
                    }
                }
            }

            // Runs after filling, so the signature is computed over the filled instance, with
            // TimeStamp overwritten by SignRequest.
            RequestParamsHandler.SignRequest(requestParamsWithSignatureInstance, sharedSecret);
        }
         
        /// <summary>
        /// Signs request params.
        /// </summary>
        /// <param name="requestParamsWithSignature">Request params instance to sign</param>
        /// <param name="sharedSecret">shared secret</param>
        public static void SignRequest(IRequestParamsWithSignature requestParamsWithSignature, string sharedSecret)
        {
            // TimeStamp must be set before the signature is computed so SignatureHelper sees the
            // new value. The 's' pattern gives yyyy-MM-ddTHH:mm:ss with no fraction or offset.
            requestParamsWithSignature.TimeStamp = DateTime.UtcNow.ToString("s");
            requestParamsWithSignature.Signature = SignatureHelper.ComputeSignature(sharedSecret, requestParamsWithSignature);
        }

        /// <summary>
        /// Checking if signature is valid
        /// </summary>
        /// <param name="sharedSecret">Shared secret</param>
        /// <param name="requestParams">Request params</param>
        /// <param name="keyLifeTime">Time in which signature is valid</param>
        /// <returns>IsSignatureOk</returns>
        public static bool IsSignatureValid(string sharedSecret, IDictionary<string, string> requestParams, int keyLifeTime)
        {
            // The signature is checked first, so the timestamp only matters once the signature
            // passes.
            if (!SignatureHelper.CheckSignature(sharedSecret, requestParams))
            {
                return false;
            }

            string timeStampStr;
            // The key must be exactly 'TimeStamp' unless the caller's dictionary uses a
            // case-insensitive comparer.
            if (!requestParams.TryGetValue("TimeStamp", out timeStampStr))
            {
                return false;
            }

            DateTime timeStamp;
            // AssumeUniversal with AdjustToUniversal reads the zone-less 's' string as UTC and
            // keeps it in UTC, so it compares directly with DateTime.UtcNow.
            if (!DateTime.TryParseExact(timeStampStr, "s", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out timeStamp))
            {
                return false;
            }

            int secondsDelay = keyLifeTime * 60;
            // The window is symmetric. With keyLifeTime 5, the limit is 300 s, so a timestamp 299
            // s old or 299 s ahead passes and one 301 s off fails. The long cast truncates the
            // fraction, so 300.9 s still passes.
            return (Math.Abs((long)(timeStamp - DateTime.UtcNow).TotalSeconds) <= secondsDelay);
        }

        /// <summary>
        /// Checking if signature is valid
        /// </summary>
        /// <param name="sharedSecret">Shared secret</param>
        /// <param name="requestParamsWithSignature">Request params</param>
        /// <param name="keyLifeTime">Time in which signature is valid</param>
        /// <returns>IsSignatureOk</returns>
        public static bool IsSignatureValid(string sharedSecret, IRequestParamsWithSignature requestParamsWithSignature, int keyLifeTime)
        {
            if (!SignatureHelper.CheckSignature(sharedSecret, requestParamsWithSignature))
            {
                return false;
            }
            
            DateTime timeStamp;
            // Uses the same parsing and window as the dictionary overload, but reads TimeStamp
            // from the object.
            if (!DateTime.TryParseExact(requestParamsWithSignature.TimeStamp, "s", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out timeStamp))
            {
                return false;
            }

            int secondsDelay = keyLifeTime * 60;
            return (Math.Abs((long)(timeStamp - DateTime.UtcNow).TotalSeconds) <= secondsDelay);
        }

        /// <summary>
        /// Gets specific IRequestParamsWithSignature by given url. 
        /// </summary>
        /// <param name="url">Rest service url</param>
        /// <returns>Concrete implementation of IRequestParamsWithSignature</returns>
        public static IRequestParamsWithSignature GetIRequestParamsWithSignatureByUrl(string url)
        {
            // Types are rescanned on every call. The first type in GetTypes order whose Url value
            // equals url wins, using a case-sensitive culture comparison.
            var types = TypesImplementingInterface(typeof(IRequestParamsWithSignature));

            Type selectedType = null;
            foreach (var type in types)
            {
                // GetField finds public fields only, and GetValue(null) reads them without an
                // instance, as for a const or static Url.
                var urlField = type.GetField("Url");
                if (urlField == null)
                {
                    continue;
                }

                if (string.Compare(urlField.GetValue(null).ToString(), url) == 0)
                {
                    selectedType = type;
                    break;
                }
            }

            if (selectedType == null)
            {
                return null;
            }

            // Returns a new instance from the parameterless constructor, or null when no type
            // matched.
            return (IRequestParamsWithSignature)Activator.CreateInstance(selectedType);
        }

        /// <summary>
        /// Returns all types from Alvemex.Platform.RestApi.Sdk Implementing some interface
        /// </summary>
        /// <param name="desiredType">Interface which instances will be returned</param>
        /// <returns>Types list</returns>
        private static IEnumerable<Type> TypesImplementingInterface(Type desiredType)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            Assembly assemblyWithExtensions = null;

            //look for extension assembly
            for (int i = 0; i < assemblies.Length; i++)
            {
                var item = assemblies[i];
                // The loop does not break, so if several loaded assemblies share this name, the
                // last one wins. If none is loaded, an empty list is returned.
                if (string.Compare(item.GetName().Name, "Alvemex.Platform.RestApi.Sdk") == 0)
                {
                    assemblyWithExtensions = item;
                }
            }

            var returnList = new List<Type>();

            if (assemblyWithExtensions == null)
            {
                return returnList;
            }

            var assemblyTypes = assemblyWithExtensions.GetTypes();

            foreach (var type in assemblyTypes)
            {
                // IsPublic is false for nested types, which report IsNestedPublic instead, so
                // nested request classes are never matched.
                if (!type.IsAbstract && !type.IsGenericTypeDefinition && !type.IsInterface && type.IsPublic && type.IsClass && desiredType.IsAssignableFrom(type))
                {
                    returnList.Add(type);
                }
            }

            return returnList;
        }

        private static string ToUniversalString(DateTime? value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Null becomes an empty string. ToLocalTime treats Unspecified values as UTC, and Utc
            // mode converts back, so UTC and Unspecified inputs come out unchanged as UTC ending
            // in 'Z'. Local inputs are converted to UTC.
            return System.Xml.XmlConvert.ToString(value.Value.ToLocalTime(), System.Xml.XmlDateTimeSerializationMode.Utc);
        }
    }
}
