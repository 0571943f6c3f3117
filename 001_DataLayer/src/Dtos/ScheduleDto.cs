/*
 * Maps the Schedules table to a work schedule's flags and its hours, held as DateTime values. It
 * also carries unmapped fields for the same schedule resolved to one employee and day. Most stored
 * hours pair with an unmapped field of the same stem, such as EntryHour with EntryHourDate and
 * FixedStop2 with FixedStop2Date, while MinWorkTime pairs with the TimeSpan MinWorkHours. The
 * class also attaches a list of breaks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Schedules")]
    public class ScheduleDto
    {
        [Key]
        public Guid IdSchedules { get; set; }
        public string Name { get; set; }
        public bool AvailableToAllDepartments { get; set; }
        public bool Isento { get; set; }
        public bool WeekSchedule { get; set; }
        public bool Fixed1 { get; set; }
        public bool Fixed2 { get; set; }
        // Hours of the schedule: only the time of day counts (as Zones.startHour). An hour before startDayHour
        // falls on the next day.
        public DateTime StartDayHour { get; set; }
        public DateTime EntryHour { get; set; }
        public DateTime ExitHour { get; set; }
        public DateTime StartEntryHour { get; set; }
        public DateTime StopExitHour { get; set; }
        public DateTime FixedStart1 { get; set; }
        public DateTime FixedStop1 { get; set; }
        public DateTime FixedStart2 { get; set; }
        public DateTime FixedStop2 { get; set; }
        public DateTime MinWorkTime { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }

        // The schedule as resolved for one employee and day; an empty ScheduleDto means no schedule.
        [NotMapped]
        public DateTime Date { get; set; }
        [NotMapped]
        public bool EmployeeHasSchedule { get; set; }
        [NotMapped]
        public DateTime StartOfDay { get; set; }
        [NotMapped]
        public DateTime EndOfDay { get; set; }
        [NotMapped]
        public DateTime EntryHourDate { get; set; }
        [NotMapped]
        public DateTime ExitHourDate { get; set; }
        [NotMapped]
        public DateTime StartEntryHourDate { get; set; }
        [NotMapped]
        public DateTime StopExitHourDate { get; set; }
        [NotMapped]
        public DateTime FixedStart1Date { get; set; }
        [NotMapped]
        public DateTime FixedStop1Date { get; set; }
        [NotMapped]
        public DateTime FixedStart2Date { get; set; }
        [NotMapped]
        public DateTime FixedStop2Date { get; set; }
        /// <summary>
        /// MinWorkHours holds the minimum work time as a TimeSpan, beside TsExpectedWorkHours.
        /// Neither field has a stored column.
        /// </summary>
        [NotMapped]
        public TimeSpan MinWorkHours { get; set; }
        [NotMapped]
        public TimeSpan TsExpectedWorkHours { get; set; }

        /// <summary>
        /// BreaksList is initialised to an empty list, so a new instance never starts with a null
        /// list, and it carries no NotMapped attribute.
        /// </summary>
        public List<BreakDto> BreaksList { get; set; } = new List<BreakDto>();
    }
}
