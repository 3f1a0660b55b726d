/*
 * A school term record holding its dates, a hierarchy id, and hours and attendance code ids for
 * morning, afternoon and whole-day sessions. It also holds week days, class length settings and
 * student and parent visibility flags.
 */
using System;

namespace Alvemex.Platform.RestApi.Sdk.LearningToolApp.Entities
{
    public class Term
    {
        public int TermId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int HierarchyId { get; set; }
        /// <summary>
        /// Plain DateTime values. This class has no check that StartDate precedes EndDate and no
        /// rule about DateTimeKind.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int AmSessionHours { get; set; }
        public int PmSessionHours { get; set; }
        public int DaySessionHours { get; set; }
        public int AmAttendanceCodeId { get; set; }
        public int PmAttendanceCodeId { get; set; }
        public int DayAttendanceCodeId { get; set; }
        public int WeekDays { get; set; }
        /// <summary>
        /// CountClassInMinutes and DefaultClassLength are independent settings, and nothing here
        /// ties the length's unit to the flag.
        /// </summary>
        public bool CountClassInMinutes { get; set; }
        public int DefaultClassLength { get; set; }
        public bool AttendanceCommentVisibleForStudent { get; set; }
        public bool BehaviorVisibleForStudent { get; set; }
        public bool BehaviorVisibleForParent { get; set; }
    }
}
