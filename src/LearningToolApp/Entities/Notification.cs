/*
 * A notification with the receiver's permission, a launch parameter, a message and further
 * messages held under string keys, each marked as a data member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    [DataContract]
    public class Notification
    {
        [DataMember]
        public ElementPermission ReciverPermission { get; set; }

        [DataMember]
        public string LaunchParameter { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public Dictionary<string, string> LocalizedMessages { get; set; }
    }
}
