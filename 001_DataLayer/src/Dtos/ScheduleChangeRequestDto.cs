/*
 * Maps the SchedulesChangesRequests table. Each request names two target employees and a Date, and
 * it carries two int statuses: Status and StatusSuperior.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SchedulesChangesRequests")]
    public class ScheduleChangeRequestDto
    {
        [Key]
        public Guid IdSchedulesChangesRequests { get; set; }
        public Guid IdEmployeesTarget1 { get; set; }
        public Guid IdEmployeesTarget2 { get; set; }
        public DateTime Date { get; set; }
        public int Status { get; set; }
        public int StatusSuperior { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
