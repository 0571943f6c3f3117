/*
 * Maps the TimeZonesGroupsSchedules table, with the same column shape as the employee schedule but
 * with IdGroups in place of IdEmployees. The Guids, StartDate, EndDate and the int DoorsInBio are
 * all non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TimeZonesGroupsSchedules")]
    public class TimeZoneGroupScheduleDto
    {
        [Key]
        public Guid IdTimeZonesGroupsSchedules { get; set; }
        public Guid IdGroups { get; set; }
        public Guid IdTimeZones { get; set; }
        public Guid IdDevices { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int DoorsInBio { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
