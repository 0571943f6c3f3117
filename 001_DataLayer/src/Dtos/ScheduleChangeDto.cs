/*
 * Maps the SchedulesChanges table. Each row records, for one employee and Date, a schedule before
 * and a schedule after, plus an int Status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SchedulesChanges")]
    public class ScheduleChangeDto
    {
        [Key]
        public Guid IdSchedulesChanges { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Year, Month and Day are stored apart from Date, and nothing in this class keeps them in
        /// step with it.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public Guid IdScheduleBefore { get; set; }
        public Guid IdScheduleAfter { get; set; }
        public int Status { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
