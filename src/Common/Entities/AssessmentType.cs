/*
 * Defines a byte-backed enum of three assessment kinds, marked for data-contract serialization,
 * with None as the zero default.
 */
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [DataContract]
    public enum AssessmentType : byte
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Simple = 1,
        [EnumMember]
        Advanced = 2
    }
}
