/*
 * Records a user's id and name with the CollaborationId that user belongs to, plus a list type for
 * them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class CollaborationParticipants : List<CollaborationParticipant>
	{
	}

    public class CollaborationParticipant
	{
		public int UserId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

		public int CollaborationId { get; set; }
	}
}
