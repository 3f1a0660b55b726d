/*
 * Plain id-and-title records for assessment statuses, plus a list type that holds them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class AssessmentStatuses : List<AssessmentStatus>
	{
	}
	
    public class AssessmentStatus
	{
		public int AssessmentStatusId { get; set; }
		public string Title { get; set; }
	}
}
