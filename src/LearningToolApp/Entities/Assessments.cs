/*
 * Plain records giving an assessment's id, title and description, plus a list type that collects
 * them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class Assessments : List<Assessment>
	{
	}

    public class Assessment
	{
		public int AssessmentId { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
	}
}
