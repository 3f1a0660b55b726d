namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Globalization;

    /// <summary>
    /// Query string builder
    /// </summary>
    internal sealed class QueryStringBuilder
    {
        /// <summary>
        /// Page url.
        /// </summary>
        private readonly string _url;

        /// <summary>
        /// Dictionary of parameters
        /// </summary>
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryStringBuilder"/> class.
        /// </summary>
        /// <param name="url">The page URL.</param>
        public QueryStringBuilder(string url)
        {
            // Null becomes empty, so the Length and Contains calls below never see null.
            _url = url ?? string.Empty;
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <value>
        /// The query string.
        /// </value>
        public string QueryString
        {
            get
            {
                // With no parameters, the URL is returned unchanged and without a "?".
                if (_parameters.Count == 0)
                {
                    return _url;
                }

                StringBuilder queryStringParams = new StringBuilder(_url);

                // An empty URL gets no "?" and yields a bare query. A URL already holding "?" is
                // extended with "&"; for example, "p.aspx" plus a=1 gives "p.aspx?a=1".
                var separator = _url.Length > 0 ? (_url.Contains("?") ? "&" : "?") : string.Empty;

                // Null or empty values are omitted and keys are sorted, so insertion order never
                // affects the output. Only values are URL-encoded, not keys.
                foreach (var item in _parameters.Where(p => !string.IsNullOrEmpty(p.Value)).OrderBy(p => p.Key))
                {
                    queryStringParams.Append(separator).Append(item.Key).Append("=").Append(HttpUtility.UrlEncode(item.Value, Encoding.UTF8));
                    separator = "&";
                }

                return queryStringParams.ToString();
            }
        }

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void AddParameter(string key, string value)
        {
            // A duplicate key throws ArgumentException, and keys are case-sensitive.
            _parameters.Add(key, value);
        }

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void AddParameter(string key, int value)
        {
            // Invariant culture keeps the digits plain; for example, -5 becomes "-5".
            _parameters.Add(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
