/*
 * Items that belong to an assessment status through AssessmentStatusId, each with a title and four
 * separate flags that the code does not tie together, plus a list type.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class AssessmentStatusItems : List<AssessmentStatusItem>
	{
	}
	
    public class AssessmentStatusItem
	{
		public int AssessmentStatusItemId { get; set; }
		public int AssessmentStatusId { get; set; }
		public string Title { get; set; }
		public bool Editable { get; set; }
		public bool Completed { get; set; }
		public bool Submitted { get; set; }
		public bool NotSubmitted { get; set; }
	}
}
