/*
 * Serializable pair of an integer school id and a string legal id.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [Serializable]
    public class SchoolInfo
    {
        public int SchoolId { get; set; }
        public string LegalId { get; set; }
    }
}
