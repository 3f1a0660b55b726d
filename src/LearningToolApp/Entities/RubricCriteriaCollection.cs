/*
 * Named list of RubricCriteriaItem, returned by ILearningObjectService.GetRubricCriteria.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class RubricCriteriaCollection : List<RubricCriteriaItem>
    {
    }
}
