/*
 * Maps a row of the AiEmployeeAllowedSchedule table: a Guid key, the Guid of one employee, a
 * required start date and nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AiEmployeeAllowedSchedule")]
    public class AiEmployeeAllowedScheduleDto
    {
        [Key]
        public Guid IdAiEmployeeAllowedSchedule { get; set; }
        public Guid IdEmployee { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
