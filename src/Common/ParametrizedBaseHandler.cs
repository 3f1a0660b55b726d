namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// Base parametrized handler
    /// </summary>
    /// <typeparam name="TRequestParams">Type implementing IRequestParams interface</typeparam>
    public abstract class ParametrizedBaseHandler<TRequestParams>
        where TRequestParams : class, IRequestParams
    {
        private TRequestParams _requestParams;

        /// <summary>
        /// Implement this property in derivative handler.
        /// </summary>
        protected abstract HttpContext Context { get; }

        /// <summary>
        /// Gets the request params.
        /// </summary>
        /// <value>
        /// The request params.
        /// </value>
        public TRequestParams RequestParams
        {
            get
            {
                // Parsed at most once per handler instance and then cached. A null result from
                // GetParams is not cached, so parsing repeats on each access.
                if (_requestParams == null)
                {
                    // Context comes from the derived handler and may be null. Failing here with a
                    // named argument is clearer than a NullReferenceException. The check only runs
                    // until a value is cached.
                    if (this.Context == null)
                    {
                        throw new ArgumentNullException("Context");
                    }

                    _requestParams = RequestParamsHandler.GetParams<TRequestParams>(this.Context.Request.QueryString);
                }

                return _requestParams;
            }
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <returns>Query string of TRequestParams object</returns>
        public static string GetQueryString()
        {
            // Static, so it can build links to this handler without an instance or a request.
            return RequestParamsHandler.GetQueryString<TRequestParams>();
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        /// <param name="requestParams">The request params.</param>
        /// <returns>Query string of TRequestParams object</returns>
        public static string GetQueryString(TRequestParams requestParams)
        {
            return RequestParamsHandler.GetQueryString(requestParams);
        }

        /// <summary>
        /// Gets the page URL.
        /// </summary>
        /// <value>
        /// The page URL.
        /// </value>
        public static string PageUrl
        {
            get { return RequestParamsHandler.GetPageUrl<TRequestParams>(); }
        }
    }
}
