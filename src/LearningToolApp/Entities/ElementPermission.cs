/*
 * Permission levels serialized by data contract. No Namespace is set here, unlike
 * EducationSegment. All is 0, followed by Modifier, Evaluator, Participant and Read as 1 to 4.
 */
using System.Runtime.Serialization;
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    [DataContract]
    public enum ElementPermission
    {
        [EnumMember]
        All = 0,

        [EnumMember]
        Modifier,

        [EnumMember]
        Evaluator,

        [EnumMember]
        Participant,

        [EnumMember]
        Read
    }
}
