namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Organization types
    /// </summary>
    [DataContract(Namespace = "")]
    public enum OrganizationType
    {
        /// <summary>
        /// Undefined
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Site
        /// </summary>
        [EnumMember]
        Site = 1,

        /// <summary>
        /// School
        /// </summary>
        [EnumMember]
        School = 2,

        /// <summary>
        /// Course
        /// </summary>
        [EnumMember]
        Course = 3,

        /// <summary>
        /// Course group
        /// </summary>
        [EnumMember]
        CourseGroup = 4
    }
}
