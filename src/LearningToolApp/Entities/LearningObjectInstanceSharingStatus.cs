/*
 * Describes how a learning object instance is shared: an optional author id and name, what it is
 * shared with, and a nullable byte scope.
 */
using System;
using System.Collections.Generic;
using Alvemex.Platform.RestApi.Sdk.Common;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectInstanceSharingStatuss : List<LearningObjectInstanceSharingStatus>
    {
    }
    
    public class LearningObjectInstanceSharingStatus
    {
        /// <summary>
        /// AuthorId is nullable, so a status can carry no author id at all.
        /// </summary>
        public int? AuthorId { get; set; }
        public string AuthorFullName { get; set; }

        /// <summary>
        /// Marked obsolete, so any code that reads or writes this property gets a compiler warning.
        /// </summary>
        [Obsolete]
        public string CreativeCommonsLink { get; set; }
        public string SharedWith { get; set; }

        /// <summary>
        /// For valid values, see <see cref="SharingScopeExtensions" />
        /// </summary>
        public byte? SharingScope { get; set; }
    }
}
