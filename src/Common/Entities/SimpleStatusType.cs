/*
 * Byte-backed data-contract status enum that starts at 1, so the default zero value matches no
 * member.
 */
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [DataContract]
    public enum SimpleStatusType : byte
    {
        [EnumMember]
        NotStarted = 1,
        [EnumMember]
        OnGoing = 2,
        [EnumMember]
        Completed = 3
    }
}
