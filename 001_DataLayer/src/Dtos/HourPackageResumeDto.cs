/*
 * Maps HoursPackageResume, one employee's minute balance for a date, with approval,
 * employee-justification and lock flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("HoursPackageResume")]
    public class HourPackageResumeDto
    {
        [Key]
        public Guid IdHoursPackageResume { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Nullable, so a day's row need not name a type.
        /// </summary>
        public Guid? IdTypeHourPackageReal { get; set; }
        /// <summary>
        /// The day's balance in minutes: extra time worked, less the time missed.
        /// </summary>
        public int Minutes { get; set; }
        /// <summary>
        /// Approved, JustificationByEmployee and Locked are independent plain bools, so any mix of
        /// them can be stored, and each defaults to false on a new object.
        /// </summary>
        public bool Approved { get; set; }
        public bool JustificationByEmployee { get; set; }
        public bool Locked { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
