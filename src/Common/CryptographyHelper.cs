namespace Alvemex.Platform.RestApi.Sdk.Common
{
    using System;
    using Alvemex.Platform.RestApi.Sdk.Common.Entities;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Security.Cryptography;
    using System.ServiceModel.Web;

    /// <summary>
    /// Crypthographic functions
    /// </summary>
    public static class CryptographyHelper
    {
        /// <summary>
        /// Computes session hash 
        /// </summary>
        /// <param name="session">Session object</param>
        /// <param name="sharedSecret">Shared secret configured by customer during application registration process</param>
        /// <returns>Hash</returns>
        public static string ComputeHash(ApiSession session, string sharedSecret)
        {
            // The order of concatenation is part of the hash contract: application key, shared
            // secret, session id, then the "s" timestamp. Reordering them or changing the
            // timestamp format produces a different hash. Null parts concatenate as empty text.
            var keySource = session.ApplicationKey + sharedSecret + session.SessionId + session.TimeStamp;
            return ComputeHash(keySource);
        }

        /// <summary>
        /// Computes UTF-8 hash
        /// </summary>
        /// <param name="input">Encoding input</param>
        /// <returns>Hash</returns>
        public static string ComputeHash(string input)
        {
            return ComputeHash(input, Encoding.UTF8);
        }

        /// <summary>
        /// Computes hash
        /// </summary>
        /// <param name="input">Encoding input</param>
        /// <param name="encoding">Encoding of the input</param>
        /// <returns>Hash</returns>
        [Obsolete("Use ComputeHash(string) for UTF-8")]
        public static string ComputeHash(string input, Encoding encoding)
        {
            var hasher = new MD5CryptoServiceProvider();
            // MD5 always yields 16 bytes, whatever the length of the input or its encoding.
            byte[] hashBytes = hasher.ComputeHash(encoding.GetBytes(input));
            var buffer = new StringBuilder();
            for (var i = 0; i < hashBytes.Length; ++i)
            {
                // "x2" writes two lowercase hex digits per byte, so the result is always 32
                // characters; for example, byte 10 becomes "0a".
                buffer.Append(hashBytes[i].ToString("x2"));
            }

            return buffer.ToString();
        }
    }
}
