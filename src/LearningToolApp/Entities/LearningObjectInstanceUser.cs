/*
 * Describes a user attached to a learning object instance: user and person ids, name, profile
 * image links, email, mobile, a sync key and five pairs of custom id and value strings, plus a
 * list type for many users.
 */
using System.Collections.Generic;
using Alvemex.Platform.RestApi.Sdk.Common.Entities;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class LearningObjectInstanceUsers : List<LearningObjectInstanceUser>
    {
    }

    public class LearningObjectInstanceUser
    {
        /// <summary>
        /// Sort keys for user lists; the explicit numbers fix each member's value regardless of
        /// declaration order, and None is 0, the value an unset field of this type holds.
        /// </summary>
        public enum OrderBy : int
        {
            None = 0,
            FirstName = 1,
            LastName = 2
        }

        public int UserId { get; set; }
        public int PersonId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfileImageUrl { get; set; }
        public string ProfileImageSmallUrl { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string SyncKey { get; set; }
        /// <summary>
        /// Each CustomNId string is paired with the CustomN string declared just below it, for N
        /// from 1 to 5.
        /// </summary>
        public string Custom1Id { get; set; }
        public string Custom1 { get; set; }
        public string Custom2Id { get; set; }
        public string Custom2 { get; set; }
        public string Custom3Id { get; set; }
        public string Custom3 { get; set; }
        public string Custom4Id { get; set; }
        public string Custom4 { get; set; }
        public string Custom5Id { get; set; }
        public string Custom5 { get; set; }
    }
}
