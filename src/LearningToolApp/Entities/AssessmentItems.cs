/*
 * Describes assessment items that point to their assessment through AssessmentId and carry a
 * title, a description and a percent range held in two doubles, plus a list type for them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class AssessmentItems : List<AssessmentItem>
	{
	}

    public class AssessmentItem
	{
		public int AssessmentItemId { get; set; }
		public int AssessmentId { get; set; }
		public string Title { get; set; }

		public string Description { get; set; }

		public double PercentTo { get; set; }

		public double PercentFromAndIncl { get; set; }
	}
}
