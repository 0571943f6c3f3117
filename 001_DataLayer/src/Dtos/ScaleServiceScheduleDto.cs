/*
 * Maps the ScalesServicesSchedules table. Each row links one scale service to one schedule through
 * non-nullable Guids and adds an int NumberOfHoursCompensation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("ScalesServicesSchedules")]
    public class ScaleServiceScheduleDto
    {
        [Key]
        public Guid IdScalesServicesSchedules { get; set; }
        public Guid Id_ScalesServices { get; set; }
        public Guid IdSchedules { get; set; }
        public int NumberOfHoursCompensation { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
