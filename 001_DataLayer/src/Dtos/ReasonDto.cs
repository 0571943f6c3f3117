/*
 * Maps the Reasons table: a named reason with three boolean behaviour flags, plus integer settings
 * for fixed periods, for discounting from vacations and for duration limits.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Reasons")]
    public class ReasonDto
    {
        [Key]
        public Guid IdReasons { get; set; }
        public string Name { get; set; }
        public bool CountAbsenteeism { get; set; }
        public bool DeleteVacationDay { get; set; }
        public bool AddAbsencesOnHolidaysIfHaveSchedule { get; set; }
        public int AdjustFixedPeriod { get; set; }
        public int SeparateFixedPeriod { get; set; }
        public int DiscountFromVacations { get; set; }
        /// <summary>
        /// The duration limits come as two pairs, MinDuration/MaxDuration and
        /// MinDurationMinutes/MaxDurationMinutes. The first pair carries no unit in its name.
        /// </summary>
        public int MinDuration { get; set; }
        public int MaxDuration { get; set; }
        public int MinDurationMinutes { get; set; }
        public int MaxDurationMinutes { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
