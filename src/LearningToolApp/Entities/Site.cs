/*
 * Site data returned by GetSiteForCurrentUser. It is serialized by data contract with an empty
 * namespace, and each of its five properties is a data member.
 */
using System.Runtime.Serialization;
namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    [DataContract(Namespace = "")]
    public class Site
    {
        [DataMember]
        public EducationSegment Segment { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ShortName { get; set; }
        [DataMember]
        public string BaseUrl { get; set; }
    }
}
