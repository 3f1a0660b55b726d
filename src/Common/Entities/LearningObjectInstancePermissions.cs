/*
 * Defines a byte-backed flags enum in which each member is a distinct bit, so values combine. For
 * example, Read | Evaluate is 0x5 and None is 0.
 */
using System;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [Flags]
    [DataContract]
    public enum LearningObjectInstancePermissions : byte
    {
        [EnumMember]
        None = 0x0,
        [EnumMember]
        Read = 0x1,
        [EnumMember]
        Participate = 0x2,
        [EnumMember]
        Evaluate = 0x4,
        [EnumMember]
        Modify = 0x8,
        [EnumMember]
        ModifyInstance = 0x10
    }
}
