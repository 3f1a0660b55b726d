/*
 * Defines two plain int enums: grade levels from Unspecified at 0 to Adult at 16, and HTML code
 * levels numbered 0 to 3.
 */
namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum GradeLevel
    {
        Unspecified = 0,

        PreKindergarten = 1,

        Kindergarten = 2,

        /// <summary>
        /// Numeric values are offset from grade numbers by two, so Grade1 is 3 and Grade12 is 14.
        /// </summary>
        Grade1 = 3,

        Grade2 = 4,

        Grade3 = 5,

        Grade4 = 6,

        Grade5 = 7,

        Grade6 = 8,

        Grade7 = 9,

        Grade8 = 10,

        Grade9 = 11,

        Grade10 = 12,

        Grade11 = 13,

        Grade12 = 14,

        Grade13 = 15,

        Adult = 16
    }

    public enum HtmlCodeLevel
    {
        HighlyRestricted = 0,
        Restricted = 1,
        LessRestricted = 2,
        Everything = 3
    }
}
