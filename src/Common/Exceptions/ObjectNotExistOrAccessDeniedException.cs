/*
 * An exception type whose only constructor passes its message to Exception.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Exceptions
{
    public class ObjectNotExistOrAccessDeniedException : Exception
    {
        public ObjectNotExistOrAccessDeniedException(string message)
            : base(message)
        {
        }
    }
}
