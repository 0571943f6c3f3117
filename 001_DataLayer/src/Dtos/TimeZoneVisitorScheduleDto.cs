/*
 * Maps the TimeZonesVisitorsSchedules table. Its columns match the employee and group schedule
 * classes, except that IdVisitors takes the place of the holder reference. The dates and
 * DoorsInBio are non-nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TimeZonesVisitorsSchedules")]
    public class TimeZoneVisitorScheduleDto
    {
        [Key]
        public Guid IdTimeZonesVisitorsSchedules { get; set; }
        public Guid IdVisitors { get; set; }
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
