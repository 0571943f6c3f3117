/*
 * Maps a row of the AccessZonesCapacityLog table, recording for one access zone a status code, a
 * current capacity and a maximum capacity, all stored as plain integers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AccessZonesCapacityLog")]
    public class AccessZoneCapacityLogDto
    {
        [Key]
        public Guid IdAccessZonesCapacityLog { get; set; }
        public Guid IdAccessZones { get; set; }
        /// <summary>
        /// Status is a bare int with no enum or range check in this class.
        /// </summary>
        public int Status { get; set; }
        public int ActualCapacity { get; set; }
        public int ActualMaxCapacity { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
