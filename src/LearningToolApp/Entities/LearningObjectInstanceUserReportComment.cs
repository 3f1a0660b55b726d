/*
 * A single report comment: its sync key, an int type code, the text, a user id and the UTC time it
 * was last modified.
 */
using System;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
	public class LearningObjectInstanceUserReportComment
	{
		public string CommentSyncKey { get; set; }
		public int Type { get; set; }
		public string CommentText { get; set; }
		public int UserId { get; set; }
		public DateTime ModifiedUtc { get; set; }
    }
}
