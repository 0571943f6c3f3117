/*
 * One employee's day in WorkResume: the date and its start and end, links to work information and
 * schedule, and flags for faults, pending approvals, extra hours and closing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("WorkResume")]
    public class WorkResumeDto
    {
        [Key]
        public Guid IdWorkResume { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        public DateTime StartOfDay { get; set; }
        public DateTime EndOfDay { get; set; }
        /// <summary>
        /// Both links are nullable, so a day row can be stored without work information or a
        /// schedule.
        /// </summary>
        public Guid? IdWorkInformation { get; set; }
        public Guid? IdSchedule { get; set; }
        public bool Fault { get; set; }
        public bool HasExceptions { get; set; }
        public bool HasMovementsToApprove { get; set; }
        public bool HasAbsencesToApprove { get; set; }
        public bool HasVacationsToApprove { get; set; }
        /// <summary>
        /// Extra hours are held as a nullable DateTime, not a number or TimeSpan, and
        /// ExtraHoursAproved is kept apart as its own flag.
        /// </summary>
        public DateTime? ExtraHours { get; set; }
        public bool ExtraHoursAproved { get; set; }
        public bool Closed { get; set; }
        public bool ClosedToEmployees { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
