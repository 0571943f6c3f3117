/*
 * Maps the SchedulesDepartments table. Each row pairs one schedule Guid with one department Guid,
 * both non-nullable, under its own Guid key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("SchedulesDepartments")]
    public class ScheduleDepartmentDto
    {
        [Key]
        public Guid IdSchedulesDepartments { get; set; }
        public Guid IdSchedules { get; set; }
        public Guid IdDepartment { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
