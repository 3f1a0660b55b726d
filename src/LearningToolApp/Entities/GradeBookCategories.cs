/*
 * Grade book categories that point to their grade book through GradeBookId and carry a Position
 * and a title, plus a list type for them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class GradeBookCategories : List<GradeBookCategory>
	{
	}
	
    public class GradeBookCategory
	{
		public int CategoryId { get; set; }
		public int GradeBookId { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }
	}
}
