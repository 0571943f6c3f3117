/*
 * A zone row with a name and a start and end hour, both kept as non-nullable DateTime values, plus
 * the usual key and timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace time.track.logic.Dtos
{
    [Table("Zones")]
    public class ZoneDto
    {
        [Key]
        public Guid IdZones { get; set; }
        public string Name { get; set; }
        public DateTime StartHour { get; set; }
        public DateTime EndHour { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public DateTime? DeletedAt { get; set; }
    }
}
