/*
 * Maps the TimeZones table: a Guid key, a Name and an Active flag, which reads false unless set,
 * plus three nullable timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("TimeZones")]
    public class TimeZoneDto
    {
        [Key]
        public Guid IdTimeZones { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
