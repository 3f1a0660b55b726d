namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Request signature functions
    /// </summary>
    internal static class SignatureHelper
    {
        /// <summary>
        /// Name of the parameter left out of the hashed input. It is filtered case-insensitively,
        /// while the dictionary lookup uses the dictionary's own comparer.
        /// </summary>
        private const string SignatureKey = "Signature";

        /// <summary>
        /// Computes the signature of request params: hash of their query string without Signature, followed by the shared secret.
        /// </summary>
        /// <param name="sharedSecret">Shared secret</param>
        /// <param name="requestParams">Request params</param>
        /// <returns>Signature</returns>
        public static string ComputeSignature(string sharedSecret, IRequestParamsWithSignature requestParams)
        {
            return ComputeSignature(sharedSecret, RequestParamsHandler.GetParams(requestParams));
        }

        /// <summary>
        /// Checks the Signature of request params read from a query string.
        /// </summary>
        /// <param name="sharedSecret">Shared secret</param>
        /// <param name="requestParams">Request params</param>
        /// <returns>IsSignatureOk</returns>
        public static bool CheckSignature(string sharedSecret, IDictionary<string, string> requestParams)
        {
            string signature;
            // A missing Signature entry returns false without computing any hash.
            return requestParams.TryGetValue(SignatureKey, out signature) && signature == ComputeSignature(sharedSecret, requestParams);
        }

        /// <summary>
        /// Checks the Signature of request params.
        /// </summary>
        /// <param name="sharedSecret">Shared secret</param>
        /// <param name="requestParams">Request params</param>
        /// <returns>IsSignatureOk</returns>
        public static bool CheckSignature(string sharedSecret, IRequestParamsWithSignature requestParams)
        {
            return requestParams.Signature == ComputeSignature(sharedSecret, requestParams);
        }

        private static string ComputeSignature(string sharedSecret, IEnumerable<KeyValuePair<string, string>> requestParams)
        {
            // Any casing of the Signature key is dropped, so the signature being checked is never
            // part of the input it signs.
            var unsignedParams = requestParams.Where(p => !string.Equals(p.Key, SignatureKey, StringComparison.OrdinalIgnoreCase));
            // Hash input is the query string followed directly by the shared secret, with no
            // separator between them.
            return CryptographyHelper.ComputeHash(RequestParamsHandler.GetQueryStringWithoutPageUrl(unsignedParams) + sharedSecret);
        }
    }
}
