/*
 * Replaces a caught exception with one built from the HTTP status when it, or its direct inner
 * exception, is a WebException that has a response; in every other case the original exception is
 * thrown.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Net;

    /// <summary>
    /// Web services exception handler
    /// </summary>
    internal static class ExceptionHandler
    {
        /// <summary>
        /// Handles the specified exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        public static void Handle(Exception ex)
        {
            Exception outputException = ex;
            var webException = (ex as WebException) ?? (ex.InnerException as WebException);
            if (webException != null && webException.Response != null)
            {
                // The cast assumes the response is an HttpWebResponse; any other response type
                // throws InvalidCastException.
                var httpWebResponse = (HttpWebResponse)webException.Response;
                outputException = ExceptionTranslator.FromHttpStatus(new HttpStatus(httpWebResponse.StatusCode, httpWebResponse.StatusDescription));                
            }

            throw outputException;
        }
    }    
}
