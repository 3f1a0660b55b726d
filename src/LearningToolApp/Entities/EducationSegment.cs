/*
 * Education segments serialized by data contract with an empty namespace. Higher is 0, and the
 * others follow as 1 to 3.
 */
using System.Runtime.Serialization;
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    [DataContract(Namespace = "")]
    public enum EducationSegment
    {
        [EnumMember]
        Higher = 0,

        [EnumMember]
        Secondary,

        [EnumMember]
        Primary,

        [EnumMember]
        Other,
    }
}
