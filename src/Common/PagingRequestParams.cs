namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.ServiceModel.Web;
    using System.ServiceModel.Channels;
    using System.ServiceModel;

    /// <summary>
    /// Gets or sets paging request parameters.
    /// </summary>
    internal static class PagingRequestParams
    {
        /// <summary>
        /// Incoming keys are matched against these names ignoring case. Outgoing queries are
        /// written with them exactly as shown.
        /// </summary>
        private const string _pageIndexParam = "pageindex";
        private const string _pageSizeParam = "pagesize";
        private const string _orderByParam = "orderby";
        private const string _orderDirectionParam = "orderdirection";

        /// <summary>
        /// Gets the index of the page.
        /// </summary>
        /// <value>
        /// The index of the page.
        /// </value>
        internal static int PageIndex
        {
            // Zero when the parameter is absent or not an integer.
            get { return GetQueryStringParameter(_pageIndexParam, 0); }
        }

        /// <summary>
        /// Gets the size of the page.
        /// </summary>
        /// <value>
        /// The size of the page.
        /// </value>
        internal static int PageSize
        {
            get { return GetQueryStringParameter(_pageSizeParam, 0); }
        }

        /// <summary>
        /// Gets the name of the sortable field.
        /// </summary>
        /// <value>
        /// The name of the sortable field.
        /// </value>
        internal static string OrderBy
        {
            get { return GetQueryStringParameter(_orderByParam, null); }
        }

        /// <summary>
        /// Gets the order direction.
        /// </summary>
        /// <value>
        /// The order direction.
        /// </value>
        internal static string OrderDirection
        {
            get
            {
                var orderDirection = GetQueryStringParameter(_orderDirectionParam, null);
                // Anything other than "desc" in any case, including an absent value, becomes
                // "asc". The result is always lowercase.
                if (!string.IsNullOrEmpty(orderDirection) && orderDirection.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    return "desc";
                }

                return "asc";
            }
        }

        /// <summary>
        /// Gets the query string parameter.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="valueIfNotFound">The value if not found.</param>
        /// <returns>QueryStringParameter</returns>
        internal static int GetQueryStringParameter(string key, int valueIfNotFound)
        {
            // Requires a current WCF web operation context with a URI template match. Outside a
            // service call, WebOperationContext.Current is null.
            var matchResult = WebOperationContext.Current.IncomingRequest.UriTemplateMatch;
            foreach (var queryParam in matchResult.QueryParameters.AllKeys)
            {
                int intValue;
                // The first key that matches and holds an integer wins. A matching key with a
                // value that is not an integer is skipped, and the search continues.
                if (queryParam.Equals(key, StringComparison.OrdinalIgnoreCase) && int.TryParse(matchResult.QueryParameters[queryParam], out intValue))
                {
                    return intValue;
                }
            }

            return valueIfNotFound;
        }

        /// <summary>
        /// Gets the query string parameter.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="valueIfNotFound">The value if not found.</param>
        /// <returns>QueryStringParameter</returns>
        internal static string GetQueryStringParameter(string key, string valueIfNotFound)
        {
            var matchResult = WebOperationContext.Current.IncomingRequest.UriTemplateMatch;
            foreach (var queryParam in matchResult.QueryParameters.AllKeys)
            {
                if (queryParam.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    // Returns the value even when it is empty. Repeated keys come back
                    // comma-joined by NameValueCollection.
                    return matchResult.QueryParameters[queryParam];
                }
            }

            return valueIfNotFound;
        }

        /// <summary>
        /// Gets the paging query string.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="orderBy">The name of the sortable field.</param>
        /// <param name="orderDirection">The order direction.</param>
        /// <returns>Paging query string</returns>
        internal static string GetPagingQueryString(
            int pageIndex,
            int pageSize,
            string orderBy,
            string orderDirection)
        {
            // An empty base means the result has no leading "?", and keys come out sorted. For
            // example, index 2 and size 20 give "pageindex=2&pagesize=20".
            var queryStringBuilder = new QueryStringBuilder(string.Empty);

            // Paging is emitted only with a positive page size. A negative index is dropped, but
            // the size is still sent.
            if (pageSize > 0)
            {
                if (pageIndex >= 0)
                {
                    queryStringBuilder.AddParameter(_pageIndexParam, pageIndex);
                }

                queryStringBuilder.AddParameter(_pageSizeParam, pageSize);
            }

            if (!string.IsNullOrEmpty(orderBy))
            {
                queryStringBuilder.AddParameter(_orderByParam, orderBy);

                // A direction is sent only together with orderBy.
                if (!string.IsNullOrEmpty(orderDirection))
                {
                    queryStringBuilder.AddParameter(_orderDirectionParam, orderDirection);
                }
            }

            return queryStringBuilder.QueryString;
        }

        /// <summary>
        /// Adds the outgoing message query string.
        /// </summary>
        /// <param name="queryString">The query string.</param>
        internal static void AddOutgoingMessageQueryString(string queryString)
        {
            // An empty query string leaves the outgoing message untouched.
            if (!string.IsNullOrEmpty(queryString))
            {
                // Add the query string to the outgoing message.
                HttpRequestMessageProperty outgoingRequest = (HttpRequestMessageProperty)OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name];
                // The HTTP request property must already exist on the outgoing message. Any query
                // string already set on it is overwritten.
                outgoingRequest.QueryString = queryString;
            }
        }
    }
}
