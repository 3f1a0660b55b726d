/*
 * Holds per-objective mastery flags in a dictionary keyed by learning objective id, and its
 * data-contract names control how that dictionary is serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectiveMasteryClientSettings
    {
        public bool AffectsByLevel { get; set; }
        public bool AffectsByResettingMastery { get; set; }
        public bool MasteredWithoutOverride { get; set; }
        public bool BreaksRecurrence { get; set; }
        public bool IsReportMastered { get; set; }
    }

    /// <summary>
    /// Each entry serializes as a MasterySettingsItem element holding a LearningObjectiveId key and
    /// a LearningObjectiveMasterySettings value, all inside a MasterySettingsCollection element.
    /// </summary>
    [CollectionDataContract(Name = "MasterySettingsCollection", ItemName = "MasterySettingsItem", KeyName = "LearningObjectiveId", ValueName = "LearningObjectiveMasterySettings")]
    public class MasterySettingsCollection : Dictionary<int, LearningObjectiveMasteryClientSettings>
    {
        public MasterySettingsCollection() { }
        /// <summary>
        /// Copies the entries of an existing dictionary; as with the base Dictionary constructor, a
        /// null source throws.
        /// </summary>
        public MasterySettingsCollection(IDictionary<int, LearningObjectiveMasteryClientSettings> dictionary) : base(dictionary) { }
    }

}
