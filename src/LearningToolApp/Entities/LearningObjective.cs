/*
 * Learning objectives, each with an Id, a RepositoryId, a title, a description and an Obsolete
 * flag, plus a list type for them.
 */
using System.Collections.Generic;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectiveCollection : List<LearningObjective>
    {
    }

    public class LearningObjective
    {
        public int Id { get; set; }
        public int RepositoryId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool Obsolete { get; set; }
    }
}
