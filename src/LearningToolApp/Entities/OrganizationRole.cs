/*
 * A role held in an organization identified by HierarchyId, with a flag for the home organization;
 * the class is marked Serializable and is also a data contract with an empty namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    [Serializable, DataContract(Namespace = "")]
    public class OrganizationRole
    {
        [DataMember]
        public int HierarchyId { get; set; }

        [DataMember]
        public string Role { get; set; }

        [DataMember]
        public bool HomeOrganization { get; set; }
    }

    public class OrganizationRoles : List<OrganizationRole>
    {
    }
}
