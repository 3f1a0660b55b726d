namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// Parameterized page base class
    /// </summary>
    /// <typeparam name="TRequestParams">Type implementing IRequestParams interface</typeparam>
    public abstract class ParameterizedPage<TRequestParams> : Page
        where TRequestParams : class, IRequestParams
    {
        private TRequestParams _requestParams;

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
                // The query string is parsed lazily, at most once per page instance. If GetParams
                // returns null, nothing is cached and parsing is repeated on every access.
                if (_requestParams == null)
                {
                    // This reads the current request, so the property is only usable while the
                    // page is handling one.
                    _requestParams = RequestParamsHandler.GetParams<TRequestParams>(this.Request.QueryString);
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
            // Static and generic, so the result depends only on TRequestParams and not on any page
            // instance.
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
