/*
 * Maps the TimeZonesSchedules table, where each row has its own Guid key and a non-nullable
 * IdTimeZones Guid, plus three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TimeZonesSchedules")]
    public class TimeZoneScheduleDto
    {
        [Key]
        public Guid IdTimeZonesSchedules { get; set; }
        public Guid IdTimeZones { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
