/*
 * Byte-backed data-contract enum with two learning tool kinds, with LearningResource as the zero
 * default.
 */
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    [DataContract]
    public enum LearningToolType : byte
    {
        [EnumMember]
        LearningResource = 0,
        [EnumMember]
        LearningActivity = 1
    }
}
