/*
 * Maps a row of the AccessZones table: a Guid key, a name, an Enable flag, and nullable creation,
 * update and deletion timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("AccessZones")]
    public class AccessZoneDto
    {
        [Key]
        public Guid IdAccessZones { get; set; }
        public string Name { get; set; }
        public bool Enable { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
