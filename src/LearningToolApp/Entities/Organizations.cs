/*
 * Organization records with a hierarchy id, sync location id, title, type and legal id, serialized
 * as a data contract with an empty namespace, plus a list type for them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class Organizations : List<Organization>
    {
    }

    [DataContract(Namespace = "")]
    public class Organization
    {
        [DataMember]
        public int HierarchyId { get; set; }

        [DataMember]
        public string SyncLocationId { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public OrganizationType Type { get; set; }

        [DataMember]
        public string LegalId { get; set; }
    }
}
