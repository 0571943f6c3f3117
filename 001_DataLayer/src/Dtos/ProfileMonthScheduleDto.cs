/*
 * Maps the ProfileMonthSchedules table. Each row pairs a profile Guid with a month-schedule Guid
 * for one Year and Month, which are held as plain ints with no range check on either.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ProfileMonthSchedules")]
    public class ProfileMonthScheduleDto
    {
        [Key]
        public Guid IdProfileMonthSchedules { get; set; }
        public Guid IdProfile { get; set; }
        public Guid IdMonthSchedules { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
