/*
 * Extension lookups over an AssessmentStatusItems collection; each returns the first item that
 * matches, or null when none does.
 */
using Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities;
using System.Linq;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp
{
  public static class AssessmentStatusItemsExtensions
  {
    /// <summary>
    /// If several items are flagged Submitted, only the first in enumeration order is returned.
    /// </summary>
    public static AssessmentStatusItem GetSubmitted(this AssessmentStatusItems items)
    {
      return 
        items
        .FirstOrDefault(item => item.Submitted);
    }

    public static AssessmentStatusItem GetNotSubmitted(this AssessmentStatusItems items)
    {
      return
        items
        .FirstOrDefault(item => item.NotSubmitted);
    }

    public static AssessmentStatusItem GetById(this AssessmentStatusItems items, int? id)
    {
      return
        items
        .FirstOrDefault(item => item.AssessmentStatusItemId == id);
    }
  }
}
