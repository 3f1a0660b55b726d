namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Net;
    using System.Security;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using Alvemex.Platform.RestApi.Sdk.Common.Exceptions;

    /// <summary>
    /// Web services exception translator
    /// </summary>
    internal static class ExceptionTranslator
    {
        /// <summary>
        /// Convert from Http status to correct Exception
        /// </summary>
        /// <param name="httpStatus">The Http status.</param>
        /// <returns></returns>
        public static Exception FromHttpStatus(HttpStatus httpStatus)
        {
            Exception outputException;

            // 401 and 406 get specific exception types. Every other status becomes a plain
            // Exception with the message "code:description", for example "404:Not Found".
            if (httpStatus.StatusCode == HttpStatusCode.Unauthorized)
            {
                outputException = UnauthorizedFromHttpStatus(httpStatus);
            }
            else if (httpStatus.StatusCode == HttpStatusCode.NotAcceptable)
            {
                outputException = NotAcceptableFromHttpStatus(httpStatus);
            }
            else
            {
                outputException = new Exception(string.Format("{0}:{1}", (int)(httpStatus.StatusCode), httpStatus.Description));
            }

            return outputException;
        }

        /// <summary>
        /// Convert Http Status to correct unauthorized exception 
        /// </summary>
        /// <param name="httpStatus">Http Status.</param>
        /// <returns></returns>
        private static Exception UnauthorizedFromHttpStatus(HttpStatus httpStatus)
        {
            // The comparison ignores case. Only the standard description maps to
            // SecurityException; any other 401 text is treated as a missing object or denied
            // access.
            if (string.Compare(Constants.UnauthorizedStatusDescription, httpStatus.Description, true) == 0)
            {
                return new SecurityException();
            }
            else
            {
                return new ObjectNotExistOrAccessDeniedException(httpStatus.Description);
            }
        }

        /// <summary>
        /// Convert Http Status to correct not acceptable exception 
        /// </summary>
        /// <param name="httpStatus">Http Status.</param>
        /// <returns>Argument exception created with the status description as message</returns>
        private static Exception NotAcceptableFromHttpStatus(HttpStatus httpStatus)
        {
            // The server's description becomes the exception message.
            return new ArgumentException(httpStatus.Description);
        }
    }
}
